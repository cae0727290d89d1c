/*
 * Fills an Excel result-list template for one group of a field event with each athlete's attempts,
 * best marks, final mark and comment. Execute reads the top-eight setting through CyohyoTop8Select
 * and picks a template and right-edge column from it. It then opens the workbook, writes the
 * header with the inherited Output_Header3 and passes the next row to one of two detail writers.
 * Last, it sets the print area, page breaks and footer and ends the job. The two flag fields carry
 * the chosen layout from Execute into Output_MainList, which shifts later columns left by two for
 * each missing best block. Both detail writers give every athlete two rows and send single
 * attempts through OutputSigi.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using MiteVio.DRADEBEX.UtilityEfml.Common;               // 調査書登録共通クラス
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;           // 発行処理共通クラス
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;           // Excel共通クラス
using MiteVio.DRADEBEX.UtilityEfml.Utility;              // ユーティリティクラス
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 出力ボタンイベント
    /// </summary>
    internal class C090402EXECUTE : C090302EXECUTE
    {
        /// <summary>
        /// True when the layout has the best-of-three mark and its top-eight order columns. Execute
        /// sets it back to true on every run, and only the Nashi layout clears it. Output_MainList
        /// reads it to place every column after the third attempt.
        /// </summary>
        private bool m_blnExistsBast3 = true;
        /// <summary>
        /// True when the layout has the best-of-five mark and its top-eight order columns. Both
        /// Best3Kaime and Nashi clear it. When it is false, the 6th attempt, the record and the
        /// comment move two more columns left.
        /// </summary>
        private bool m_blnExistsBast5 = true;

        /// <summary>
        /// 印刷処理　これをCallしてください
        /// </summary>
        internal void Execute()
        {
            // Excel操作クラスをnull化
            ExcelExClass exlExceGadget = null;

            // A failure after the Excel object has been created reaches the catch below, which
            // disposes that object before rethrowing.
            try
            {
                string strExcelFilePath;
                int intTatelenn;

                // The fields keep their values between calls, so both are set to true here before
                // the switch clears the ones the chosen layout lacks.
                m_blnExistsBast3 = true;
                m_blnExistsBast5 = true;

                // タイトル印刷準備
                // Top8にする人数を設定する
                this.CyohyoTop8Select();

                //トップ８印刷する回数で出力帳票を選択　設定ファイルから
                switch (this.ValueTop8)
                {
                    // トップ８まで行い上位８名のみトップ８の回数間 フィールド種目印刷
                    case BaseInfo.Ini_Top8.Best5Kaime:
                        // Both best blocks are present, so the right edge is 18, which is the
                        // comment column Output_MainList gets with both flags true (19 - 1).
                        strExcelFilePath = @"\ResultRegistration\090403リザルトリスト（投てき５回目トップ８）.xls";
                        intTatelenn = 18;
                        break;

                    // 最高記録と計測以降記録 フィールド種目印刷
                    case BaseInfo.Ini_Top8.Best3Kaime:
                        this.m_blnExistsBast5 = false;
                        // Without the best-of-five block the comment column becomes 19 - 3 = 16,
                        // so the right edge is 16.
                        strExcelFilePath = @"\ResultRegistration\090402リザルトリスト（投てき３回目トップ８）.xls";
                        intTatelenn = 16;
                        break;

                    // トップ８無し　フィールド
                    case BaseInfo.Ini_Top8.Nashi:
                        this.m_blnExistsBast3 = false;
                        this.m_blnExistsBast5 = false;
                        // Without either block the comment column becomes 19 - 5 = 14, which sets
                        // the right edge here.
                        strExcelFilePath = @"\ResultRegistration\090404リザルトリスト（投てき８無）.xls";
                        intTatelenn = 14;
                        break;

                    // Reached only when CyohyoTop8Select left ValueTop8 at some other value. The
                    // template path is then empty and both flags stay true.
                    default:
                        //ここには来ない
                        strExcelFilePath = string.Empty;
                        intTatelenn = 18;
                        break;
                }

                // 最終順位３回目ｺﾝﾌﾟ出力
                if (PrivateProFile.PrintFinalRound3ThrowComp.CompareTo("1") == 0)
                {
                    strExcelFilePath = @"\ResultRegistration\090302リザルトリスト（跳躍長さ３回目トップ８）.xls";
                    intTatelenn = 16;
                }

                // Excel操作クラス
                exlExceGadget = new ExcelExClass(ValueOutputFlg, this.GetTempletePath(strExcelFilePath), this.GetOutPath(strExcelFilePath));
                // Excelファイルオープン
                exlExceGadget.Open();

                // ブロック明細出力
                int intMaxRowIndex = 16;

                // ヘッダー部分の出力　Excel行番号を返してくる　
                int intNextRowIndex = this.Output_Header3(intMaxRowIndex, exlExceGadget);            // ヘッダー出力の直近

                //「競技結果」
                int intMeisaiEndRowIndex;

                // 最終順位３回目ｺﾝﾌﾟ出力
                if (PrivateProFile.PrintFinalRound3ThrowComp.CompareTo("1") == 0)
                {
                    // 最終順位３回目ｺﾝﾌﾟ出力
                    intMeisaiEndRowIndex = this.Output_MainList_forFinalRound3ThrowComp(intNextRowIndex + 1, intTatelenn, exlExceGadget);
                }
                else
                {
                    //　明細出力を呼び
                    intMeisaiEndRowIndex = this.Output_MainList(intNextRowIndex + 1, intTatelenn, exlExceGadget);
                }

                //　明細の最初の行をタイトルの行から割り出します。
                //intNextRowIndexidはヘッダー出力が終わった次の行を指している
                //intNextRowIndex =+ 4   で　３行目がラウンド
                //　　　　　　　　　　０行目　ヘッダ
                //                  　１行目　空白
                //　　　　　　　　　　２行目　競技日時
                //　　　　　　　　　　３行目　ラウンド
                //　　　　　　　　　　４行目　空白
                //　　　　　　　　　　５行目　明細開始行

                // 明細行開始
                intNextRowIndex += 4;
                // Each detail writer returns the row after the last one it wrote, so one is taken
                // off to get the last detail row. Example: with details at 30–35 for three
                // athletes, the writer returns 36 and this gives 35. The print area below spans at
                // least 16 columns, so for the Nashi layout Math.Max(16, 14) gives 16.
                intMeisaiEndRowIndex--;
                // 印刷ﾚﾝｼﾞ設定
                exlExceGadget.SetPrintArea(
                    1,
                    intNextRowIndex,
                    intNextRowIndex + 1,
                    1,
                    intMeisaiEndRowIndex,
                    Math.Max(intMaxRowIndex, intTatelenn));

                // ページブレイク設定
                //  明細終行
                exlExceGadget.SetPageBreakLine(this.mSyumokuKbn, this.ValueSubNo, intNextRowIndex + 1, intMeisaiEndRowIndex);

                // フッタを印刷
                exlExceGadget.PageLeftFooder("&09" + CommentCov.FooterText());
                // 結果印刷の終了
                exlExceGadget.EndJob(
                    this.ValueCyohyoID,
                    this.ValueTAIKAINO,
                    this.ValueKYOGINO,
                    this.ValueSubNo,
                    this.ValueRoundNO,
                    this.ValueKumiNo);

                // Once EndJob has run, the reference is dropped, so from here on the catch has
                // nothing to dispose.
                exlExceGadget = null;
            }
            catch (Exception ex)
            {
                // This is null when the failure came from the constructor or before it; otherwise
                // the workbook object is disposed before the exception is thrown again.
                if (exlExceGadget != null)
                {
                    exlExceGadget.Dispose();
                }
                exlExceGadget = null;
                throw ex;
            }
        }

        /// <summary>
        /// 最終順位３回目ｺﾝﾌﾟﾘｰﾄの明細を出力
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="intPramRightEndColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        private int Output_MainList_forFinalRound3ThrowComp(int intParamExcelRowIndex, int intPramRightEndColumnIndex, ExcelExClass exlParamExcelFile)
        {

            // ﾌｫｰﾏｯﾄ
            ExcelWriteFormat excelHeaderFormat = new ExcelWriteFormat();
            // Centered format for column titles; the left-aligned one below is used for the name
            // and affiliation titles.
            excelHeaderFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            ExcelWriteFormat meisaiFormat = new ExcelWriteFormat();
            meisaiFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            bool isNeedSigiInfo;

            // ソートクラス
            ResultSort resultSort = new ResultSort(this.ValueSortID);
            // Tables[0] holds one row per athlete and is sorted through ResultSort with the sort
            // ID and sort flag. Tables[1] holds the attempts, which are later filtered per athlete
            // by LANE.
            DataView dataViewMeisai = resultSort.JyuniAfterSort(this.mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg);
            DataView dataViewSigi = resultSort.SigiViewCov(this.ValueDataSet.Tables[1]);
            DataRow dataRow;

            // ラウンド印刷
            if (0 < dataViewMeisai.Count)
            {
                // The round name and group number are taken from the first sorted row only. With
                // no rows, neither is printed and the column titles go on the row passed in.
                dataRow = dataViewMeisai[0].Row;
                this.OutputRound(MyParse.TO_Char(dataRow["ROUNDMEI"]), intParamExcelRowIndex, 1, exlParamExcelFile);
                // The round takes one row and one blank row follows, so the group goes two rows
                // down, and the titles go one row below the group.
                intParamExcelRowIndex += 2;

                // 組印刷
                int intKumiNO = MyParse.TO_Int(dataRow["KUMINO"]);
                this.OutputKumi(intKumiNO, intParamExcelRowIndex, 1, exlParamExcelFile);

                // Names the sheet with the group text held in m_KumiMeiForSheetMei, passed through
                // the "{0}" pattern.
                exlParamExcelFile.SetSheetMei("{0}", new string[] { m_KumiMeiForSheetMei });
                intParamExcelRowIndex++;
            }
            // ヘッダーの枠印刷
            //  最終行は配下の枠で
            // 0開始なのでマイナス１を入れて置く。
            int intHeadEndRowIndex = intParamExcelRowIndex + 1 + (2 * dataViewMeisai.Count - 1);
            // The frame ends at title row + 2 × athletes. Example: titles at row 20 with three
            // athletes end at row 26, covering detail rows 21–26. With no athletes it shrinks to
            // the title row alone. Its right edge is fixed at column 16 in this writer.
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intHeadEndRowIndex, 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);

            //  明細タイトルの印刷
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", meisaiFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", meisaiFormat);
            // Attempts use paired columns 6–7, 8–9 and 10–11, and the record uses 12–13; all of
            // these are merged below. Columns 14 and 15 get no title, and the comment goes in
            // column 16.
            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", excelHeaderFormat);

            // ヘルダーの帳票枠出力
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 16);

            // The title cells are merged in the same pairs as the detail rows, so that titles sit
            // over their values.
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
            // Sets the title row to height 21.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, excelHeaderFormat);

            // 1行下（明細開始ライン）へ
            intParamExcelRowIndex++;
            // フィールド種目：びっとえす対応用
            int intJyunijigen, intRecord;
            decimal decRecord;
            string strDisplayTime;
            // Turns stored decimal marks into display text, using the event kind and record kind
            // of each athlete.
            RecordingUnits rduRecording = new RecordingUnits();

            // Each athlete fills two rows: the upper row holds the kana name and location name,
            // and the lower row holds everything else. The index then moves down by two.
            for (int intLaneCount = 0; intLaneCount < dataViewMeisai.Count; intLaneCount++)
            {
                // JyuniDisplayCov below turns the rank into display text and sets isNeedSigiInfo.
                // That value decides whether attempts and the record are printed and is also
                // passed to CovRyaku for the comment.
                dataRow = dataViewMeisai[intLaneCount].Row;
                // 試順
                int intLaneKbn = MyParse.TO_Int(dataRow["LANE"]);

                // 順位
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dataRow["JYUNI"]), out isNeedSigiInfo), 8, false, Excel.XlHAlign.xlHAlignRight);

                // 試順
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 2, intLaneKbn.ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);
                // ナンバー 
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(dataRow["NUMBER"]), 8, false, Excel.XlHAlign.xlHAlignRight);

                // 競技者名
                // カタカナ印刷が有効時のみ
                //     1行目の最初に印刷し カラム幅の調整を行う

                // カタカナ印刷が有効な時のみ印刷
                if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                {
                    // The kana name goes on the upper row at size 7 only when that setting is "1",
                    // and the column is then fitted to it.
                    exlParamExcelFile.Write(intParamExcelRowIndex, 4, MyParse.TO_Char(dataRow["KYOGISYAKANA"]), 7, false, Excel.XlHAlign.xlHAlignLeft);

                    // カラム幅の調整する。
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
                }

                // Write_Shimei builds the displayed name from the name, grade and SEINEN fields;
                // it is written on the lower row at size 8.
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 4, IniCov.Write_Shimei(MyParse.TO_Char(dataRow["KYOGISYAMEI"]),
                                                                              MyParse.TO_Char(dataRow["GAKUNEN"]),
                                                                              MyParse.TO_Char(dataRow["SEINEN"]))
                                      , 8, false, Excel.XlHAlign.xlHAlignLeft);

                // カラム幅の調整する。
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);

                // 所属印刷が有効な時のみ印刷
                // 	1行目の所属地名印刷有効時に印刷
                if (IniCov.Visible_Syozokuchi)
                {
                    // 所属
                    exlParamExcelFile.Write(intParamExcelRowIndex, 5, MyParse.TO_Char(dataRow["SYOZOKUTIMEI"]), 7, false, Excel.XlHAlign.xlHAlignLeft);

                    // カラム幅の調整する。
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);

                }

                // 所属印刷が有効な時のみ印刷
                // 所属略名印刷有効時	： 所属略名を印刷する。
                if (IniCov.Visible_Syozoku)
                {
                    // The affiliation goes on the lower row, while the location name, when
                    // enabled, went on the upper row; each has its own IniCov switch.
                    exlParamExcelFile.Write(intParamExcelRowIndex + 1, 5, MyParse.TO_Char(dataRow["SYOZOKUMEI"]), 8, false, Excel.XlHAlign.xlHAlignLeft);

                    // カラム幅の調整する。
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
                }


                // The event kind and record kind are read once per athlete and used for every mark
                // converted for that athlete.
                intJyunijigen = MyParse.TO_Int(dataRow["SYUMOKUKUBUN"]);
                intRecord = MyParse.TO_Int(dataRow["KIROKUKUBUN"]);

                // 試技情報が必要な場合のみ記録を印刷する
                if (isNeedSigiInfo)
                {
                    // The filter is reassigned for each athlete, so the shared attempt view then
                    // holds only this lane's attempts.
                    dataViewSigi.RowFilter = "LANE = " + intLaneKbn.ToString();

                    // These are the left cells of the merged pairs. Because the loop below stops
                    // at three, any later attempts are not printed in this layout.
                    List<int> iList = new List<int>();
                    iList.Add(6);
                    iList.Add(8);
                    iList.Add(10);

                    // 出力帳票セット記録回数　データセットの記録　　
                    for (int intSigiCount = 0; intSigiCount < dataViewSigi.Count && intSigiCount < 3; intSigiCount++)
                    {
                        DataRow dataRowSigi = dataViewSigi[intSigiCount].Row;
                        this.OutputSigi(intJyunijigen, intRecord, rduRecording, dataRowSigi, intParamExcelRowIndex + 1, iList[intSigiCount], exlParamExcelFile);
                    }

                    // The final mark from KIROKU goes in column 12 only when isNeedSigiInfo is
                    // true.
                    decRecord = MyParse.TO_Decimal(dataRow["KIROKU"]);
                    // 記録変換
                    strDisplayTime = rduRecording.ConvertDisplay(intJyunijigen, intRecord, decRecord);
                    exlParamExcelFile.Write(intParamExcelRowIndex + 1, 12, strDisplayTime, 8, false, Excel.XlHAlign.xlHAlignCenter);
                }

                // The merges are done for both rows of every athlete, whether or not marks were
                // written, so all rows keep the same cell shape.
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 8, intParamExcelRowIndex + 1, 9);

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);

                // コメント
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 16, CommentCov.CovRyaku(MyParse.TO_Char(dataRow["COMMENT"]), isNeedSigiInfo, true), 8, false, Excel.XlHAlign.xlHAlignLeft);

                // カラム幅の調整する。
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 16);

                // 下罫線を印刷
                exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 16);

                // 次の明細行　一つ空ける
                intParamExcelRowIndex += 2;
            }
            // Returns the row just after this athlete's pair, which Execute reduces by one to find
            // the last detail row.
            return intParamExcelRowIndex;


        }

        /// <summary>
        ///  明細出力
        /// </summary>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns> 
        private int Output_MainList(int intParamExcelRowIndex, int intPramRightEndColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // ﾌｫｰﾏｯﾄ
            ExcelWriteFormat excelMeisaiFormat = new ExcelWriteFormat();
            // Left-aligned for the name and affiliation titles; the centered format below is for
            // the other titles.
            excelMeisaiFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            ExcelWriteFormat excelHeaderFormat = new ExcelWriteFormat();
            excelHeaderFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            // 明細印刷フォーマット  (フォント：８)
            ExcelWriteFormat excelFormat0 = new ExcelWriteFormat();
            // Size 8 is for the lower-row values, and size 7 below is for the upper-row kana name
            // and location name.
            excelFormat0.SetFontSize = 8;
            ExcelWriteFormat excelFormat7 = new ExcelWriteFormat();
            excelFormat7.SetFontSize = 7;
            bool isNeedSigiInfo;

            //  ソートクラス：
            ResultSort resultSort = new ResultSort(this.ValueSortID);
            DataView dataViewMeisai = resultSort.JyuniAfterSort(this.mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg);
            DataView dataViewSigi = resultSort.SigiViewCov(this.ValueDataSet.Tables[1]);
            DataRow dataRow;

            // ラウンド印刷
            if (0 < dataViewMeisai.Count)
            {
                // As in the other writer, the round and group come from the first sorted row and
                // are skipped when there are no rows.
                dataRow = dataViewMeisai[0].Row;
                this.OutputRound(MyParse.TO_Char(dataRow["ROUNDMEI"]), intParamExcelRowIndex, 1, exlParamExcelFile);
                intParamExcelRowIndex += 2;

                // 組印刷
                int intKumiNO = MyParse.TO_Int(dataRow["KUMINO"]);
                this.OutputKumi(intKumiNO, intParamExcelRowIndex, 1, exlParamExcelFile);

                exlParamExcelFile.SetSheetMei("{0}", new string[] { m_KumiMeiForSheetMei });
                intParamExcelRowIndex++;
            }
            // ヘッダーの枠印刷
            //  最終行は配下の枠で
            // 0開始なのでマイナス１を入れて置く。
            int intHeadEndRowIndex = intParamExcelRowIndex + 1 + (2 * dataViewMeisai.Count - 1);
            // The right edge comes from Execute's intTatelenn (18, 16 or 14), which matches the
            // comment column of the layout those flags give.
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intHeadEndRowIndex, intPramRightEndColumnIndex, ExcelBaseClass.MyLinePosition.FreamAndVertical);

            //  明細タイトルの印刷
            int intTypeNo = 1;
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", excelMeisaiFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", excelMeisaiFormat);
            // intTypeNo is the left shift for titles. Starting at 1 puts attempts 1 to 3 in single
            // columns 6, 7 and 8.
            exlParamExcelFile.Write2(intParamExcelRowIndex, 7 - intTypeNo, "1回目", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 8 - intTypeNo, "2回目", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 9 - intTypeNo, "3回目", excelHeaderFormat);

            // With the best-of-three block, its best mark goes in column 9 and its top-eight order
            // in column 10. Without it, the shift grows by two, so attempts 4 and 5 move from
            // columns 11 and 12 to 9 and 10.
            if (this.m_blnExistsBast3)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10 - intTypeNo, "3回\r\nﾍﾞｽﾄ", excelHeaderFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 11 - intTypeNo, "ﾄｯﾌﾟ8\r\n試順", excelHeaderFormat);
            }
            else
            {
                intTypeNo += 2;
            }

            exlParamExcelFile.Write2(intParamExcelRowIndex, 12 - intTypeNo, "4回目", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 13 - intTypeNo, "5回目", excelHeaderFormat);

            // The best-of-five block uses columns 14 - shift and 15 - shift: 13 and 14 when both
            // blocks exist, 11 and 12 when only this one does. Without it, the shift grows by two
            // more.
            if (this.m_blnExistsBast5)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 14 - intTypeNo, "5回\r\nﾍﾞｽﾄ", excelHeaderFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 15 - intTypeNo, "ﾄｯﾌﾟ8\r\n試順", excelHeaderFormat);
            }
            else
            {
                intTypeNo += 2;
            }
            // The final shift places the 6th attempt, the record and the comment: at 15, 16 and 18
            // for both blocks, 13, 14 and 16 for Best3Kaime, and 11, 12 and 14 for Nashi. Column
            // 18 - shift gets no title.
            exlParamExcelFile.Write2(intParamExcelRowIndex, 16 - intTypeNo, "6回目", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 17 - intTypeNo, "記録", excelHeaderFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 19 - intTypeNo, "ｺﾒﾝﾄ", excelHeaderFormat);

            // The title underline stops at the comment column, so it ends at the same right edge
            // as the frame.
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 19 - intTypeNo);

            // 次の行へ
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, excelHeaderFormat);
            // The title row is 21 high; the detail rows start on the next row.
            intParamExcelRowIndex++;

            // フィールド種目：びっとえす対応用
            int intLane, intJyunijigen, intRecord, intTemp;
            // These hold the best of the first three and the first five attempts as the code
            // computes them from the attempt rows.
            decimal decRecord, decBest3Sigi, decBest5Sigi;
            string strDisplayTime, strTemp;

            RecordingUnits rduRecording = new RecordingUnits();

            // 出力帳票セット明細様式数文ループ
            for (int intLaneCount = 0; intLaneCount < dataViewMeisai.Count; intLaneCount++)
            {
                // The shift is reset for each athlete because the best-block and no-attempt
                // branches below add to it.
                intTypeNo = 1;
                // JyuniDisplayCov sets isNeedSigiInfo on the rank line below. That value decides
                // whether attempts, bests and the record are printed and is also passed to
                // CovRyaku for the comment.
                dataRow = dataViewMeisai[intLaneCount].Row;

                // 試順
                intLane = MyParse.TO_Int(dataRow["LANE"]);

                // 順位
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dataRow["JYUNI"]), out isNeedSigiInfo), excelFormat0);

                // 試順
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, intLane.ToString(), excelFormat0);

                // ナンバー 
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(dataRow["NUMBER"]), excelFormat0);

                // 競技者名

                // カタカナ印刷が有効時のみ
                //     1行目の最初に印刷し カラム幅の調整を行う
                // カタカナ印刷が有効な時のみ印刷
                if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                {
                    // The kana name is written on the upper row at size 7 only when that setting
                    // is "1".
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(dataRow["KYOGISYAKANA"]), excelFormat7);

                    // カラム幅の調整する。
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
                }

                // The displayed name is built from the name, grade and SEINEN fields and written
                // on the lower row.
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4, IniCov.Write_Shimei(MyParse.TO_Char(dataRow["KYOGISYAMEI"]),
                                                                              MyParse.TO_Char(dataRow["GAKUNEN"]),
                                                                              MyParse.TO_Char(dataRow["SEINEN"]))
                                      , excelFormat0);

                // カラム幅の調整する。
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);

                // 所属印刷が有効な時のみ印刷
                // 	1行目の所属地名印刷有効時に印刷
                if (IniCov.Visible_Syozokuchi)
                {
                    // 所属
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, MyParse.TO_Char(dataRow["SYOZOKUTIMEI"]), excelFormat7);

                    // カラム幅の調整する。
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
                }

                // 所属印刷が有効な時のみ印刷
                // 所属略名印刷有効時	： 所属略名を印刷する。
                if (IniCov.Visible_Syozoku)
                {
                    // 所属、所属カナ印刷有効時　所属名（)
                    string strSyozoku = MyParse.TO_Char(dataRow["SYOZOKUMEI"]);

                    // 所属カナ印刷オプションが有効時のみ
                    if (IniCov.Visible_SyozokuKana)
                    {
                        // 所属カナの印刷 所属名()
                        string strSyozokuKana = MyParse.TO_Char(dataRow["SYOZOKUKANA"]);
                        // The kana is added in parentheses only when it is not empty; for example,
                        // "ABC" with "XY" gives "ABC(XY)". Column 5 is widened to 18 whenever the
                        // kana option is on, even for an athlete without kana.
                        if (!strSyozokuKana.Equals(string.Empty))
                        {
                            strSyozokuKana = MyParse.TO_Char(dataRow["SYOZOKUKANA"]);
                            strSyozoku = string.Format("{0}({1})", strSyozoku, strSyozokuKana);
                        }

                        //カラム幅の調整
                        exlParamExcelFile.ColumnWidthChange(5, 18);
                    }

                    // The affiliation goes on the lower row at size 8 and the column is fitted
                    // after it; the location name sits on the upper row.
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, strSyozoku, excelFormat0);

                    // カラム幅の調整する。
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
                }

                intJyunijigen = MyParse.TO_Int(dataRow["SYUMOKUKUBUN"]);
                intRecord = MyParse.TO_Int(dataRow["KIROKUKUBUN"]);

                // 試技情報が必要な場合のみ記録を印刷する
                if (isNeedSigiInfo)
                {
                    // The filter is reassigned for each athlete, so the shared view then holds
                    // only this lane's attempts.
                    dataViewSigi.RowFilter = "LANE = " + intLane.ToString();
                    // These are base columns for attempts 1 to 6: 7, 8 and 9, then 12 and 13 less
                    // two without the best-of-three block, then 16 less two for each missing
                    // block. Each base is reduced by the current shift when written.
                    List<int> iList = new List<int>();
                    iList.Add(7);
                    iList.Add(8);
                    iList.Add(9);

                    int intSigiTypeNo = 0;
                    if (!this.m_blnExistsBast3)
                    {
                        intSigiTypeNo += 2;
                    }
                    iList.Add(12 - intSigiTypeNo);
                    iList.Add(13 - intSigiTypeNo);
                    if (!this.m_blnExistsBast5)
                    {
                        intSigiTypeNo += 2;
                    }
                    iList.Add(16 - intSigiTypeNo);

                    // Both bests start at decimal.MinValue, so the first attempt always replaces
                    // them. Attempts 1 to 3 raise both bests, and attempts 4 and 5 can raise only
                    // the best-of-five.
                    decBest3Sigi = decimal.MinValue; decBest5Sigi = decimal.MinValue;
                    int intSigiCount = 0;
                    // 出力帳票セット記録回数　データセットの記録　　
                    for (; intSigiCount < dataViewSigi.Count; intSigiCount++)
                    {
                        // With the shift still at 1, this loop writes every attempt in the view at
                        // base - 1. That gives columns 6, 7, 8, 11, 12, 15 with both blocks, 6, 7,
                        // 8, 11, 12, 13 for Best3Kaime, and 6, 7, 8, 9, 10, 11 for Nashi, which
                        // matches the titles.
                        DataRow drSigi = dataViewSigi[intSigiCount].Row;
                        decRecord = MyParse.TO_Decimal(drSigi["SIGIKIROKU"]);
                        // Example: marks 50.10, 52.30, 51.00, 53.20 and 49.00 leave a
                        // best-of-three of 52.30 and a best-of-five of 53.20, since 53.20 is the
                        // 4th attempt and so updates only the five-attempt best.
                        if (decBest3Sigi < decRecord && intSigiCount < 3)
                        {
                            decBest3Sigi = decBest5Sigi = decRecord;
                        }
                        else if (decBest5Sigi < decRecord && intSigiCount < 5)
                        {
                            decBest5Sigi = decRecord;
                        }
                        this.OutputSigi(intJyunijigen, intRecord, rduRecording, drSigi, intParamExcelRowIndex + 1, iList[intSigiCount] - intTypeNo, exlParamExcelFile);
                    }

                    // ベストを印刷
                    if (this.m_blnExistsBast3)
                    {
                        // The stored BESTKIROKU3 is used when it is positive; otherwise the
                        // computed best is used if positive. The mark is written in column 9 (10 -
                        // 1).
                        decRecord = MyParse.TO_Decimal(dataRow["BESTKIROKU3"]);
                        if (0 < decRecord)
                        {
                            strTemp = rduRecording.ConvertDisplay(intJyunijigen, intRecord, decRecord);
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 10 - intTypeNo, strTemp, excelFormat0);
                        }
                        else if (0 < decBest3Sigi)
                        {
                            strTemp = rduRecording.ConvertDisplay(intJyunijigen, intRecord, decBest3Sigi);
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 10 - intTypeNo, strTemp, excelFormat0);
                        }

                        // ベストの試順を印刷
                        intTemp = MyParse.TO_Int(dataRow["TOP8SIGIJUN3"]);
                        // The best-of-three top-eight order goes in column 10 only when it is
                        // positive.
                        if (0 < intTemp)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 11 - intTypeNo, MyParse.TO_Char(intTemp), excelFormat0);
                        }
                    }
                    else
                    {
                        // Without the best-of-three block the shift becomes 3, which moves the
                        // best-of-five and record columns below two to the left.
                        intTypeNo += 2;
                    }
                    // ５回目は必ず印刷する
                    for (; intSigiCount < dataViewSigi.Count && intSigiCount < 5; intSigiCount++)
                    {
                        DataRow drSigi = dataViewSigi[intSigiCount].Row;
                        // 出力帳票セット記録回数　データセットの記録　　
                        this.OutputSigi(intJyunijigen, intRecord, rduRecording, drSigi, intParamExcelRowIndex + 1, iList[intSigiCount] - intTypeNo, exlParamExcelFile);
                    }
                    // ベストを印刷
                    if (this.m_blnExistsBast5)
                    {
                        // The best-of-five goes in column 14 - shift. The stored value is written
                        // first, then the computed one if positive, so a positive computed best is
                        // the one left in the cell.
                        decRecord = MyParse.TO_Decimal(dataRow["BESTKIROKU5"]);
                        if (0 < decRecord)
                        {
                            strTemp = rduRecording.ConvertDisplay(intJyunijigen, intRecord, decRecord);
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14 - intTypeNo, strTemp, excelFormat0);
                        }
                        if (0 < decBest5Sigi)
                        {
                            strTemp = rduRecording.ConvertDisplay(intJyunijigen, intRecord, decBest5Sigi);
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14 - intTypeNo, strTemp, excelFormat0);
                        }

                        // ベストの試順を印刷
                        intTemp = MyParse.TO_Int(dataRow["TOP8SIGIJUN5"]);
                        // The best-of-five top-eight order goes in column 15 - shift only when it
                        // is positive.
                        if (0 < intTemp)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 15 - intTypeNo, MyParse.TO_Char(intTemp), excelFormat0);
                        }
                    }
                    else
                    {
                        // Without the best-of-five block the shift grows by two, so the record and
                        // comment move left.
                        intTypeNo += 2;
                    }
                    // 記録は必ず印刷する
                    for (; intSigiCount < dataViewSigi.Count; intSigiCount++)
                    {
                        DataRow drSigi = dataViewSigi[intSigiCount].Row;
                        // 出力帳票セット記録回数　データセットの記録　　
                        this.OutputSigi(intJyunijigen, intRecord, rduRecording, drSigi, intParamExcelRowIndex + 1, iList[intSigiCount] - intTypeNo, exlParamExcelFile);
                    }

                    // The final mark goes in column 17 - shift, which is 16, 14 or 12 for the
                    // three layouts.
                    decRecord = MyParse.TO_Decimal(dataRow["KIROKU"]);
                    // 記録変換
                    strDisplayTime = rduRecording.ConvertDisplay(intJyunijigen, intRecord, decRecord);

                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 17 - intTypeNo, strDisplayTime, excelFormat0);
                }
                else
                {
                    // With no attempts printed, the shift is set straight from ValueTop8 so the
                    // comment lands in column 18, 16 or 14. Best5Kaime keeps 1, Best3Kaime gives
                    // 3, and Nashi or any other value gives 5.
                    switch (this.ValueTop8)
                    {
                        case BaseInfo.Ini_Top8.Best5Kaime:
                            break;

                        case BaseInfo.Ini_Top8.Best3Kaime:
                            intTypeNo += 2;
                            break;

                        case BaseInfo.Ini_Top8.Nashi:
                        default:
                            intTypeNo += 4;
                            break;
                    }
                }

                // コメント
                bool isNeedComment = true;
                // The comment goes in column 19 - shift, after CovRyaku has shortened it using
                // isNeedSigiInfo.
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 19 - intTypeNo, CommentCov.CovRyaku(MyParse.TO_Char(dataRow["COMMENT"]), isNeedSigiInfo, isNeedComment), excelFormat0);

                // カラム幅の調整する。
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 19 - intTypeNo);

                // 下罫線を印刷
                exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 19 - intTypeNo);

                // 次の明細行　一つ空ける
                intParamExcelRowIndex += 2;
            }
            // Returns the row after the last athlete pair; with no athletes it is the row below
            // the titles.
            return intParamExcelRowIndex;
        }

        /// <summary>
        /// Excel出力処理：記録出力
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        /// <param name="intParamKirokuKB"></param>
        /// <param name="rduParamRecordingUnits"></param>
        /// <param name="dtrParamShigiRow"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputSigi(int intParamShumokuKB, 
                                int intParamKirokuKB, 
                                RecordingUnits rduParamRecordingUnits, 
                                DataRow dtrParamShigiRow, 
                                int intParamRowIndex, 
                                int intParamColumnIndex, 
                                ExcelExClass exlParamExcelFile)
        {
            // 明細印刷フォーマット（フォント：８）
            ExcelWriteFormat excelFormat7 = new ExcelWriteFormat();
            // Size 8, the same as the other lower-row detail cells.
            excelFormat7.SetFontSize = 8;

            // 記録変換だけ対応
            decimal decRecord = MyParse.TO_Decimal(dtrParamShigiRow["SIGIKIROKU"]);
            // The raw mark and target cell go to the inherited Output_Sigi first. Only when it
            // returns true is the mark converted with the event and record kinds and written in
            // that cell.
            if (this.Output_Sigi(decRecord, intParamRowIndex, intParamColumnIndex, exlParamExcelFile))
            {
                string strDisplayTime = rduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intParamKirokuKB, decRecord);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strDisplayTime, excelFormat7);
            }
        }

        /// <summary>
        /// トップ８選択
        /// </summary>
        private void CyohyoTop8Select()
        {
            //トップ８印刷する回数で出力帳票を選択　設定ファイルから
            switch (PrivateProFile.PrintTop8ThrowResult)
            {
                // "0", "1" and "2" map to Nashi, Best3Kaime and Best5Kaime. "3" and any other
                // value leave ValueTop8 unchanged, so Execute uses whatever value it already held.
                case "0":
                    // フィールドトップ８無
                    ValueTop8 = BaseInfo.Ini_Top8.Nashi;
                    break;
                case "1":
                    // フィールドトップ８トップ3
                    ValueTop8 = BaseInfo.Ini_Top8.Best3Kaime;
                    break;
                case "2":
                    // フィールドトップ８トップ8
                    ValueTop8 = BaseInfo.Ini_Top8.Best5Kaime;
                    break;
                case "3":
                    //ここには来ない
                    break;
            }
        }
    }
}
