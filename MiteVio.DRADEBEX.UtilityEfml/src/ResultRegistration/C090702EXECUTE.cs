/*
 * Produces the relay result sheet. Each team takes three rows, and each section takes three
 * columns to the right of five fixed columns. Execute reads the sections and widens the sheet when
 * there are more than ten, writes the base header, and lets Output_MainList lay out the
 * section-record header, the column headings and the team blocks. Output_MainList hands the
 * heading row back through a ref argument, and Execute uses it for the print area and page breaks.
 * Before rows are written, SougouJyuniHenkou may overwrite team ranks from the carried-over
 * ranking. OverRekidaiKiroku marks section times that reach the stored tournament record.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// Relay result list report. Teams are ranked through ResultSort using the sort ID set in the
    /// constructor.
    /// </summary>
    internal class C090702EXECUTE : BaseExecute
    {
        /// <summary>
        /// Excel palette index used to fill the rank cell of a section's first-placed runner.
        /// </summary>
        private const int CS_EXCEL_COLOR_INDEX_YELLOW = 6;
        /// <summary>
        /// Record items whose abbreviated comment equals this value are stored as the per-section
        /// record, and section times are compared against it.
        /// </summary>
        private const string CS_REKIDAIKIROKU_SHUBETSU_TAIKAIKIROKU = "GR";

        #region "コンストラクタ"
        internal C090702EXECUTE()
        {
            try
            {
                ValueSortID = BaseInfo.SortID.C090702;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        internal void Execute()
        {
            ExcelExClass ExcelFile = null;
            DataView SQLDataView;
            int FooterRow = 0;
            int EndRow = 0;
            int EndCol = 0;
            // Last sheet column, passed to the base header and used as the print area's right
            // edge. The default 35 equals 5 + 10 × 3, the width needed for ten sections.
            int ExcelEndRow = 35;
            string strFooder = string.Empty;

            try
            {

                //エクセルファイルを作成
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\ResultRegistration\090702リザルトリスト(駅伝).xls"), GetOutPath(@"\ResultRegistration\090702リザルトリスト(駅伝).xls"));

                //エクセルファイルオープン
                ExcelFile.Open();

                //SQL発行①(Lap取得)
                SQLDataView = SQL_Lap();
                // More sections need more columns: 12 sections give 5 + 12 × 3 = 41. This is the
                // same end column that Output_MainList computes from the section count.
                if (10 < SQLDataView.Count)
                {
                    //用紙サイズを超える場合の処理
                    ExcelEndRow = 5 + (SQLDataView.Count * 3);
                }

                //ヘッダの出力
                FooterRow = base.Output_Header(ExcelEndRow, ExcelFile);

                //明細の出力
                EndRow = Output_MainList(ref FooterRow, FooterRow + 1, ExcelFile, out EndCol);

                //最終調整
                ExcelFile.AutoFitRow();
                // After Output_MainList returns, FooterRow holds the second of its two
                // column-heading rows rather than the base header's end row. The print area and
                // page breaks below are computed from that row.
                ExcelFile.SetPrintArea(1, FooterRow, FooterRow + 1, 1, EndRow, ExcelEndRow);


                // Page breaks are placed between the first team row and the last team row.
                ExcelFile.SetPageBreakLine(mSyumokuKbn, ValueSubNo, FooterRow + 1, EndRow);
                ExcelFile.SetSheetMei("{0}組", new string[] { ValueKumiNo.ToString() });
                //フッターはここに出力
                strFooder = CommentCov.FooterText();
                // A footer text exactly equal to this legend label is treated as empty and clears
                // the left footer. Any other text is prefixed with &07, the Excel footer code for
                // a 7-point font.
                if (strFooder.CompareTo("凡例 ") != 0)
                {
                    ExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    ExcelFile.PageLeftFooder(string.Empty);
                }

                ExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo, ValueLapID);

            }
            finally
            {
                // Runs on both success and failure, so the workbook is disposed after EndJob as
                // well.
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
            }
        }


        /// <summary>
        /// 駅伝結果のメイン（明細）部分を出力する
        /// </summary>
        /// <param name="intParamHeaderRowIndex">ヘッダ部開始行</param>
        /// <param name="intParamRowIndex">データ部開始行</param>
        /// <param name="exlParamFile">エクセルファイル</param>
        /// <param name="intParamEndCol">終了列格納用変数</param>
        /// <returns>終了行</returns>
        private int Output_MainList(ref int intParamHeaderRowIndex, int intParamRowIndex, ExcelExClass exlParamFile, out int intParamEndCol)
        {
            //-------
            //変数
            //-------
            //内部変数
            DataView dtvLapData;
            DataView dtvMainData;    //メインデータのデータビュー
            DataView dtvRuikeiData;
            DataRow dtrMainData;
            DataRow dtrLapData;
            DataRow dtrRuikei;
            ResultSort ClsResultSort;
            bool blnWindFlg = false;
            int intLapCnt = 0;
            int intLane = 0;
            int intLaneBack = 0;
            int intLapCol = 0;
            int intLapNo = 0;
            int intLapID = 0;
            int intFooterRow = 0;
            // These stay at int.MinValue when there are no team rows, and are then passed
            // unchanged when the section records are formatted.
            int intSyumokuKbnVal = int.MinValue;
            int intKirokuKbnVal = int.MinValue;
            // First section column. Columns 1 to 5 hold rank, number, team, total time and the row
            // labels.
            int intCol = 6;
            decimal dcmSougouKiroku;
            string strBikou = string.Empty;
            // Maps each section ID to its zero-based position in dtvLapData. Any team's section
            // row finds its column from this position as 6 + position × 3.
            Hashtable htbLapInfo = new Hashtable();

            //エクセル書式用
            ExcelWriteFormat HorizonLeft = new ExcelWriteFormat();
            ExcelWriteFormat HorizonCenter = new ExcelWriteFormat();
            ExcelWriteFormat HorizonRight = new ExcelWriteFormat();

            //共通クラス
            RecordingUnits RecordingUnits = new RecordingUnits();

            // Maps section ID to the stored record value. It is filled from the record items and
            // read by OverRekidaiKiroku.
            Hashtable htbRekidaiKiroku = new Hashtable();
            // Shared bold format for record-level section times. Its italic setting is reset
            // before each cell that uses it.
            ExcelWriteFormat ExcelMojiHenko = new ExcelWriteFormat();

            try
            {
                //エクセル書式作成
                HorizonLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                HorizonCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                HorizonRight.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                ExcelMojiHenko.SetFontBold = true;

                //SQL発行②（Lap情報取得）
                dtvLapData = SQL_Lap();
                intLapCnt = dtvLapData.Count;


                // 終了列の取得
                intParamEndCol = 5 + intLapCnt * 3;


                //順位のソート
                ClsResultSort = new ResultSort(ValueSortID);
                // Ranks are sorted before SougouJyuniHenkou runs, because that step clears this
                // view's sort expression around its edits and then restores it.
                dtvMainData = ClsResultSort.JyuniAfterSort(mSyumokuKbn, ValueDataSet.Tables[0], ValueSortFlg);

                // 順位シート（シード順位）
                dtvRuikeiData = SQL_ResultShigiJyuni();

                //総合記録に割り込みがあると総合順位を変更する
                SougouJyuniHenkou(dtvRuikeiData, ref dtvMainData);



                //種目区分・記録区分取得
                if (0 < dtvMainData.Count)
                {
                    // The first team's event and record kinds are used to format the section
                    // records in the header, which is written before any team block.
                    dtrMainData = dtvMainData[0].Row;
                    intSyumokuKbnVal = MyParse.TO_Int(dtrMainData["SYUMOKUKUBUN"]);
                    intKirokuKbnVal = MyParse.TO_Int(dtrMainData["KIROKUKUBUN"]);
                }

                //フッターの書き込み予定位置
                intFooterRow = intParamRowIndex + 4 + (dtvMainData.Count * 3);

                //ヘッター罫線
                exlParamFile.Line(intParamRowIndex, 4, intParamRowIndex + 1, 5, ExcelBaseClass.MyLinePosition.Right);
                // The grid lines below run down to intFooterRow, which is the start row + 4 + 3
                // rows per team. For example, start row 10 with 5 teams gives row 29.
                exlParamFile.Line(intParamRowIndex, 6, intParamRowIndex + 1, 5 + intLapCnt * 3, ExcelBaseClass.MyLinePosition.Horizontal);
                exlParamFile.Write2(intParamRowIndex, 4, "区間記録", HorizonLeft);

                //ループ
                for (int i = 0; i < intLapCnt; i++)
                {
                    dtrLapData = dtvLapData[i].Row;

                    //周回ヘッタ
                    intLapID = MyParse.TO_Int(dtrLapData["ID"]);
                    // Hashtable.Add throws on a repeated key, so each section ID must occur only
                    // once in the lap data.
                    htbLapInfo.Add(intLapID, i);
                    exlParamFile.Line(intParamRowIndex, intCol, intParamRowIndex + 1, intCol + 2, ExcelBaseClass.MyLinePosition.Right);

                    intLapNo = MyParse.TO_Int(dtrLapData["LAPNO"]);
                    // Record items for this section are looked up by its LAPNO. The first item
                    // supplies the holder's name and the formatted record written above the
                    // section block.
                    MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa303 objRekidan = SQL_Rekidai(ValueTAIKAINO, ValueKYOGINO, intLapNo);
                    if (0 < objRekidan.Items.Length)
                    {
                        exlParamFile.Write2(intParamRowIndex, intCol, objRekidan.Items[0].SENSYUMEI, HorizonLeft);
                        exlParamFile.Write(intParamRowIndex + 1, intCol + 1, RecordingUnits.ConvertDisplay(intKirokuKbnVal, objRekidan.Items[0].KIROKU, intSyumokuKbnVal, objRekidan.Items[0].SOKUTEI));
                    }

                    for (int j = 0; j < objRekidan.Items.Length; j++)
                    {
                        if (objRekidan.Items[j].COMMENTRYAKU.Equals(CS_REKIDAIKIROKU_SHUBETSU_TAIKAIKIROKU))
                        {
                            // Add throws if a section has more than one item with this comment, so
                            // at most one record value is held per section.
                            htbRekidaiKiroku.Add(intLapID, objRekidan.Items[j].KIROKU);
                        }
                    }

                    intCol += 3;
                }

                // Medium frame around the two record-header rows, from column 4 to the last
                // section column.
                exlParamFile.Line(intParamRowIndex, 4, intParamRowIndex + 1, 5 + intLapCnt * 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B3_Medium);
                // Leaves one blank row after the record header. The column headings start here.
                intParamRowIndex += 3;
                // The first heading row is kept as the top edge of the double frames drawn after
                // the team loop.
                intLaneBack = intParamRowIndex;

                exlParamFile.Line(intParamRowIndex, 5, intFooterRow, 5 + intLapCnt * 3, ExcelBaseClass.MyLinePosition.Horizontal);
                exlParamFile.Line(intParamRowIndex, 1, intFooterRow, 5, ExcelBaseClass.MyLinePosition.Vertical);

                exlParamFile.Line(intParamRowIndex, 1, intParamRowIndex + 1, 5 + intLapCnt * 3, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B3_Medium);
                exlParamFile.Write2(intParamRowIndex + 1, 1, "順位", HorizonLeft);
                exlParamFile.Write2(intParamRowIndex + 1, 2, "ﾅﾝﾊﾞｰ", HorizonLeft);
                exlParamFile.Write2(intParamRowIndex, 3, "ﾁｰﾑ名", HorizonLeft);

                strBikou = string.Empty;

                // The heading reads 所属, 所属地, or both joined by ・. This matches how each team's
                // value is built in the loop below.
                if (IniCov.Visible_Syozoku)
                {
                    strBikou = "所属";
                }

                if (IniCov.Visible_Syozokuchi)
                {
                    if (!String.IsNullOrEmpty(strBikou))
                    {
                        strBikou += "・";
                    }
                    strBikou += "所属地";
                }

                exlParamFile.Write2(intParamRowIndex + 1, 3, strBikou, HorizonLeft);

                exlParamFile.Write2(intParamRowIndex + 1, 4, "総合ﾀｲﾑ", HorizonLeft);
                intCol = 6;
                for (int i = 0; i < intLapCnt; i++)
                {
                    dtrLapData = dtvLapData[i].Row;

                    exlParamFile.Line(intParamRowIndex, intCol, intFooterRow, intCol, ExcelBaseClass.MyLinePosition.Right);
                    exlParamFile.Line(intParamRowIndex, intCol + 2, intFooterRow, intCol + 2, ExcelBaseClass.MyLinePosition.Right, ExcelBaseClass.MyLineBold.B3_Medium);
                    exlParamFile.MergeCells(intParamRowIndex, intCol + 1, intParamRowIndex, intCol + 2);
                    exlParamFile.MergeCells(intParamRowIndex + 1, intCol + 1, intParamRowIndex + 1, intCol + 2);
                    // Section headings show the section ID, while the record lookup above used
                    // LAPNO.
                    exlParamFile.Write2(intParamRowIndex, intCol + 1, "第" + MyParse.TO_Char(dtrLapData["ID"]) + "区", HorizonLeft);
                    exlParamFile.Write2(intParamRowIndex + 1, intCol + 1, MyParse.TO_Char(dtrLapData["BIKOU"]), HorizonLeft);
                    intCol += 3;

                }

                // Reports the second heading row back to Execute through the ref argument. Team
                // blocks begin two rows below the first heading row.
                intParamHeaderRowIndex = intParamRowIndex + 1;
                intParamRowIndex += 2;

                //区間記録用のデータビュー作成
                dtvRuikeiData = new DataView(ValueDataSet.Tables[1]);
                ClsResultSort.SortKeyAddLapID(dtvRuikeiData);

                //明細ループ
                for (int i = 0; i < dtvMainData.Count; i++)
                {
                    dtrMainData = dtvMainData[i].Row;
                    // LANE links this team to its section rows in the second table.
                    intLane = MyParse.TO_Int(dtrMainData["LANE"]);

                    //出力
                    exlParamFile.Write(intParamRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrMainData["JYUNI"]), out blnWindFlg));
                    // Rank, number and team name sit in the middle row of the block, and the kana
                    // goes in the top row. JyuniDisplayCov also sets blnWindFlg, which decides
                    // whether this team's times are shown.
                    exlParamFile.Write(intParamRowIndex + 1, 2, MyParse.TO_Char(MyParse.TO_Int(dtrMainData["TEAMNO"])));
                    exlParamFile.Write(intParamRowIndex, 3, MyParse.TO_Char(dtrMainData["TEAMKANA"]));
                    exlParamFile.Write(intParamRowIndex + 1, 3, MyParse.TO_Char(dtrMainData["TEAMMEI"]));

                    strBikou = string.Empty;

                    if (IniCov.Visible_Syozoku)
                    {
                        strBikou = MyParse.TO_Char(dtrMainData["TEAMSYOZOKUMEI"]);
                    }

                    if (IniCov.Visible_Syozokuchi)
                    {
                        if (!String.IsNullOrEmpty(strBikou))
                        {
                            strBikou += "・";
                        }
                        strBikou += MyParse.TO_Char(dtrMainData["TEAMSYOZOKUTIMEI"]);
                    }
                    // Affiliation is built the same way as the heading and goes right-aligned in
                    // the bottom row.
                    exlParamFile.Write2(intParamRowIndex + 2, 3, strBikou, HorizonRight);
                    exlParamFile.TextFit(intParamRowIndex, 3);
                    exlParamFile.TextFit(intParamRowIndex + 1, 3);
                    exlParamFile.TextFit(intParamRowIndex + 2, 3);

                    intSyumokuKbnVal = MyParse.TO_Int(dtrMainData["SYUMOKUKUBUN"]);
                    intKirokuKbnVal = MyParse.TO_Int(dtrMainData["KIROKUKUBUN"]);

                    // The total time is written only when the rank allowed it; otherwise the cell
                    // stays blank.
                    if (blnWindFlg)
                    {
                        dcmSougouKiroku = MyParse.TO_Decimal(dtrMainData["SOUGOUTIME"]);
                        strBikou = RecordingUnits.ConvertDisplay(intSyumokuKbnVal, intKirokuKbnVal, dcmSougouKiroku);
                        exlParamFile.Write(intParamRowIndex + 1, 4, strBikou);
                    }
                    exlParamFile.Write2(intParamRowIndex + 2, 4, CommentCov.CovRyaku(MyParse.TO_Char(dtrMainData["COMMENT"]), blnWindFlg), HorizonLeft);

                    //区間記録出力
                    exlParamFile.Write2(intParamRowIndex, 5, "選手", HorizonLeft);
                    exlParamFile.Write2(intParamRowIndex + 1, 5, "通過", HorizonLeft);
                    exlParamFile.Write2(intParamRowIndex + 2, 5, "区間", HorizonLeft);

                    // The flag is tested once here. The JyuniDisplayCov calls inside the loop
                    // overwrite it for each section row, but the loop still covers all of this
                    // team's rows.
                    if (blnWindFlg)
                    {
                        // The LANE filter is a numeric comparison, for example LANE = 3. It
                        // replaces the previous team's filter.
                        dtvRuikeiData.RowFilter = "LANE = " + intLane.ToString();
                        for (int j = 0; j < dtvRuikeiData.Count; j++)
                        {
                            dtrRuikei = dtvRuikeiData[j].Row;

                            intLapID = MyParse.TO_Int(dtrRuikei["LAPID"]);
                            // Section rows whose ID is not in the section list are skipped.
                            if (htbLapInfo.Contains(intLapID))
                            {
                                intLapCol = MyParse.TO_Int(htbLapInfo[intLapID]);

                                // Example: position 2 gives column 12. The rank goes in column 12
                                // and the time in column 13.
                                intCol = 6 + (intLapCol * 3);

                                // 終了列にある程度枠線を入れると見やすくなる。
                                if (intLapID == intLapCnt)
                                {
                                    // Drawn only when the section ID equals the section count,
                                    // which is the last section when IDs run from 1. It underlines
                                    // the team's bottom row across the full width.
                                    exlParamFile.Line(intParamRowIndex + 2, 1, intParamRowIndex + 2, 5 + intLapCnt * 3, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B3_Medium);
                                }

                                //選手名
                                exlParamFile.Write2(intParamRowIndex, intCol, IniCov.Write_Shimei(MyParse.TO_Char(dtrRuikei["KYOGISYAMEI"]), MyParse.TO_Char(dtrRuikei["GAKUNEN"]), MyParse.TO_Char(dtrRuikei["SEINEN"])), HorizonLeft);

                                //累計記録
                                exlParamFile.Write(intParamRowIndex + 1, intCol, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrRuikei["RUIKEIJUNI"]), out blnWindFlg));
                                // The middle row shows the cumulative rank and the cumulative time
                                // after this section.
                                dcmSougouKiroku = MyParse.TO_Decimal(dtrRuikei["RUIKEIKIROKU"]);
                                strBikou = RecordingUnits.ConvertDisplay(intSyumokuKbnVal, intKirokuKbnVal, dcmSougouKiroku);
                                exlParamFile.Write(intParamRowIndex + 1, intCol + 1, strBikou);

                                //区間記録
                                exlParamFile.Write(intParamRowIndex + 2, intCol, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrRuikei["KUKANJUNI"]), out blnWindFlg));
                                // The section's first-placed runner gets a yellow rank cell.
                                if (MyParse.TO_Int(dtrRuikei["KUKANJUNI"]) == 1)
                                {
                                    exlParamFile.CellColorChange(intParamRowIndex + 2, intCol, intParamRowIndex + 2, intCol, CS_EXCEL_COLOR_INDEX_YELLOW);
                                }

                                dcmSougouKiroku = MyParse.TO_Decimal(dtrRuikei["KUKANKIROKU"]);
                                strBikou = RecordingUnits.ConvertDisplay(intSyumokuKbnVal, intKirokuKbnVal, dcmSougouKiroku);
                                // A time equal to or faster than the stored record is written
                                // bold, with pink over both time cells. The second check, which
                                // excludes equality, adds italic only for strictly faster times.
                                if (OverRekidaiKiroku(htbRekidaiKiroku, intLapID, dcmSougouKiroku, true))
                                {
                                    // ※大会記録以上の場合、太字・ピンク背景で出力

                                    // Italic文字指定があれば、一度解除する
                                    ExcelMojiHenko.SetFontItalic = false;

                                    if (OverRekidaiKiroku(htbRekidaiKiroku, intLapID, dcmSougouKiroku, false))
                                    {
                                        // それより速い場合、Italicを入力
                                        ExcelMojiHenko.SetFontItalic = true;
                                    }

                                    exlParamFile.Write2(intParamRowIndex + 2, intCol + 1, strBikou, ExcelMojiHenko);
                                    exlParamFile.CellColorChange(intParamRowIndex + 2, intCol + 1, intParamRowIndex + 2, intCol + 2, ExcelBaseClass.CellColor.Pink);
                                }
                                else
                                {
                                    // Times below record level are written with no extra format.
                                    exlParamFile.Write(intParamRowIndex + 2, intCol + 1, strBikou);
                                }

                            }//周回ID存在チェック
                        }
                    }//ワインドOKチェック

                    // Moves to the next three-row team block.
                    intParamRowIndex += 3;

                }

                // After the loop the index is one past the last team's bottom row, so stepping
                // back lands on that row. With no teams it lands on the second heading row.
                if (intLaneBack < intParamRowIndex)
                {
                    intParamRowIndex--;
                }
                else
                {
                    intParamRowIndex += 2;
                }
                // Double frame around columns 1 to 5, from the first heading row to the last team
                // row.
                exlParamFile.Line(intLaneBack, 1, intParamRowIndex, 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Double);


                //周回数による区切り線
                for (int i = 5; i < intLapCnt; i += 5)
                {
                    // Every fifth section gets a frame edge. With 12 sections, i = 5 and i = 10
                    // give columns 20 and 35.
                    intCol = 5 + (i * 3);
                    exlParamFile.Line(intLaneBack, 1, intParamRowIndex, intCol, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Double);

                }
                // Double frame around the full width, ending at the last section column.
                exlParamFile.Line(intLaneBack, 1, intParamRowIndex, 5 + intLapCnt * 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Double);


                return intParamRowIndex;
            }
            finally
            {
                htbLapInfo = null;
                HorizonLeft = null;
                HorizonCenter = null;
                HorizonRight = null;
                RecordingUnits = null;
                htbRekidaiKiroku = null;
            }
        }





        /// <summary>
        /// 持ち越しにより、総合順位を更新する
        /// </summary>
        /// <param name="ShigiJyuniView"></param>
        /// <param name="EkidenTeamView"></param>
        private void SougouJyuniHenkou(DataView ShigiJyuniView, ref DataView EkidenTeamView)
        {
            int intShigiJyuni = -1;
            int intLane = -1;
            int intKakuteiJyuni = -1;
            int intMaxLAPNO = -1;
            int intLAPNO = -1;
            int intCalcJyuni = -1;
            XmlCovert cvtJyuni = new XmlCovert();

            try
            {
                // Nothing changes when the carried-over ranking is empty.
                if (ShigiJyuniView.Count > 0)
                {
                    intMaxLAPNO = SQL_MaxLAPNO();
                    // Ranks are recomputed only when the first carried-over row's LAPNO differs
                    // from the highest LAPNO for the event. SQL_MaxLAPNO returns -1 when none is
                    // stored.
                    intLAPNO = Convert.ToInt32(ShigiJyuniView[0].Row["LAPNO"]);

                    //更新がかかっている状態であれば更新する
                    if (intLAPNO != intMaxLAPNO)
                    {
                        //順位列の補足処理
                        cvtJyuni.JyuniCovStart();

                        //順位計算
                        string sortExpress = EkidenTeamView.Sort;

                        // The sort is cleared while JYUNI is edited so rows keep their positions
                        // during the scan. It is restored after the loop so the view reorders by
                        // the new ranks.
                        EkidenTeamView.Sort = string.Empty;

                        for (int i = 0; i < ShigiJyuniView.Count; i++)
                        {
                            intLane = Convert.ToInt32(ShigiJyuniView[i].Row["LANE"]);
                            // A nonzero TUKAKIROKUJUNI is taken as the final rank. Zero means the
                            // rank comes from the section result.
                            intKakuteiJyuni = Convert.ToInt32(ShigiJyuniView[i].Row["TUKAKIROKUJUNI"]);

                            for (int j = 0; j < EkidenTeamView.Count; j++)
                            {
                                if (intLane == Convert.ToInt32(EkidenTeamView[j].Row["LANE"]))
                                {
                                    // The rank is computed by JyuniCov from the open flag,
                                    // attendance and section record, with int.MaxValue as the rank
                                    // argument. It is written first and replaced when a final rank
                                    // exists.
                                    intCalcJyuni = cvtJyuni.JyuniCov(int.MaxValue, Convert.ToInt32(ShigiJyuniView[i].Row["OPENFLG"]), Convert.ToInt32(ShigiJyuniView[i].Row["SYUKKETU"]), Convert.ToDecimal(ShigiJyuniView[i].Row["KUKANKIROKU"]));

                                    EkidenTeamView[j].BeginEdit();
                                    EkidenTeamView[j].Row["JYUNI"] = intCalcJyuni;

                                    //確定順位が0以外の場合は、確定順位をセットする
                                    if (intKakuteiJyuni != 0)
                                    {
                                        EkidenTeamView[j].Row["JYUNI"] = intKakuteiJyuni;
                                    }

                                    EkidenTeamView[j].EndEdit();
                                    // Only the first team with the same LANE is updated. Teams
                                    // with no matching row keep their sorted rank.
                                    break;
                                }

                            }
                        }
                        EkidenTeamView.Sort = sortExpress;
                    }
                }
            }
            finally
            {
                cvtJyuni = null;
            }
        }

        /// <summary>
        /// Returns true when the time is positive, the section has a stored record, and the time is
        /// below that record, or equal to it when blnEqualsFlag is set. Example with a record of
        /// 900: 900 gives true only with the flag, 899 gives true either way, and 0 always gives
        /// false.
        /// </summary>
        private bool OverRekidaiKiroku(Hashtable htbParamRekidai, int intParamLapID, decimal dcmParamTargetKiroku, bool blnEqualsFlag)
        {
            bool functionReturnValue = false;

            if (0 < dcmParamTargetKiroku && htbParamRekidai.ContainsKey(intParamLapID))
            {
                if (blnEqualsFlag && (Convert.ToDecimal(dcmParamTargetKiroku) == Convert.ToDecimal(htbParamRekidai[intParamLapID])))
                {
                    // フラグが立っている場合は、大会記録と同じかチェックし、同じならTrueを返す
                    functionReturnValue = true;
                }

                // 大会記録より早いかチェック
                if (Convert.ToDecimal(dcmParamTargetKiroku) < Convert.ToDecimal(htbParamRekidai[intParamLapID]))
                {
                    // Indexキーに指定した周回の大会記録より早い
                    functionReturnValue = true;
                }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// トラック持越記録順位取得
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        protected DataView SQL_ResultShigiJyuni()
        {
            // Queries the carried-over ranking for this tournament, event and sub-number. The
            // round is fixed to the final and the state to completed, both taken from the code
            // maps. The first result table is returned in an unsorted view.
            DataView ConvertDV = null;
            SQL_SELa739Parameters Parameters = new SQL_SELa739Parameters();

            #region "パラメータ"
            Parameters.TAIKAINO = ValueTAIKAINO;
            Parameters.KYOGINO = ValueKYOGINO;
            Parameters.SUBNO = ValueSubNo;
            Parameters.ROUNDNO = MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap.GroupOf("RoundCode")["Final"].Code;
            Parameters.KYOGIFLG2 = MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap.GroupOf("EventState")["Completed"].Code;
            #endregion

            //SQL発行
            SQL_SELa739 Result = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa739(Parameters);

            ConvertDV = new DataView(Result.ResultSet.Tables[0]);

            return ConvertDV;
        }

        /// <summary>
        /// 最大周回番号取得
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        protected int SQL_MaxLAPNO()
        {
            // Returns the highest LAPNO stored for this event under the long relay event code, or
            // -1 when the query yields null.
            int intReturn = -1;
            SQL_SELa740Parameters Parameters = new SQL_SELa740Parameters();

            #region "パラメータ"
            Parameters.TAIKAINO = ValueTAIKAINO;
            Parameters.KYOGINO = ValueKYOGINO;
            Parameters.SYUMOKUKUBUN = ((MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeValue)MiteVio.DRADEBEX.CoreGadgets.CodeMap.AthleticEventMap.GetValue("LongRelayRace")).Code;
            #endregion

            //SQL発行
            SQL_SELa740 DummyResult = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa740(Parameters);

            // Rows[0] throws if the result table is empty. A null LAPNO leaves the return value at
            // -1.
            if (DummyResult.ResultSet.Tables[0].Rows[0]["LAPNO"] != System.DBNull.Value)
            {
                intReturn = Convert.ToInt32(DummyResult.ResultSet.Tables[0].Rows[0]["LAPNO"]);
            }

            return intReturn;
        }

    }
}
