/*
 * Builds the time-race result list as an Excel workbook from a template. Execute creates the
 * converter helpers and loads the legend comment table, then opens the file. It writes the title
 * block with TimeraceTotalTitle, then the column header and data rows with TimeraceTotalMainList,
 * then sets the footer, print area and repeated header row before EndJob. The title step has to
 * run first: SQL_Kyogimei, which it calls, stores the event kind in mSyumokuKbn and passes the
 * codes to XmlCov, and the header and row writers read both. On any exception the partly built
 * file is disposed, the helper fields are cleared and the exception goes back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal
{
    /// <summary>
    /// 印刷データを作成するクラスです。
    /// </summary>
    internal class C130101EXECUTE : BaseInfo
    {
        #region メンバ変数
        /// <summary>
        /// Holds the position and size of the comment box that shows the meet details, plus
        /// AfterRow, the last header row that the box covers.
        /// </summary>
        protected struct TaikaiSyosaiText
        {
            public float PosY;
            public float PosX;
            public int Width;
            public int Height;
            public int AfterRow;
        };
        /// <summary>
        /// Filled in by TimeraceTotalTitle from the profile settings, or from fixed defaults if
        /// those settings fail to convert.
        /// </summary>
        protected TaikaiSyosaiText mTaikaiBox;

        protected IniConvert       IniCov;
        protected XmlCovert        XmlCov;
        protected CommentCollection CommentCov;
        protected AthleticEvents    mAthleticEvents;
        /// <summary>
        /// This is the event-kind code set by SQL_Kyogimei, or Int32.MinValue when no event row is
        /// found. The header and each data row use it to decide whether to write the wind column.
        /// </summary>
        protected int              mSyumokuKbn;
        #endregion

        /// <summary>
        /// 「タイムレースその他」印刷データを作成し、Excelファイルに出力する処理
        /// </summary>
        internal void Execute()
        {
            // It is declared outside the try block so that the catch can dispose a file that was
            // already created when a later step failed.
            ExcelExClass          exlExcelFile = null;
            try
            {
                IniCov              = new IniConvert();
                CommentCov          = new CommentCollection();

                // The comment table must be loaded before the list is written, because CovRyaku
                // and FooterText both read it.
                CommentCov.GetCommentTable(
                      PrintForTimeraceTotal.ExecuteSQL_SELa905().ResultSet.Tables[0]);

                XmlCov              = new XmlCovert();
                mAthleticEvents     = new AthleticEvents();

                // The template and the output use the same relative file name, one under the
                // template folder and one under the output folder.
                exlExcelFile = new ExcelExClass(ValueOutputFlg,
                    GetTempletePath(@"\TimeraceTotal\130101リザルトリスト(タイムレースその他).xls"),
                    GetOutPath(@"\TimeraceTotal\130101リザルトリスト(タイムレースその他).xls"));
                exlExcelFile.Open();
                exlExcelFile.SheetsSelect(1);

                // 23 is the right-end column of the table and matches the last data column
                // (previous-stage rank). The call returns the last row of the title block.
                int headerLastRow = TimeraceTotalTitle(exlExcelFile, 23);

                // The returned row is one past the last data row written.
                int lastRow = TimeraceTotalMainList(headerLastRow, exlExcelFile);

                // The footer is set only when FooterText gives more than the bare legend label
                // with its trailing space.
                if (CommentCov.FooterText() != "凡例 "){
                    exlExcelFile.PageLeftFooder(CommentCov.FooterText());
                }
                // Trace with a title block ending at row 6: the list title goes on row 8, the
                // column header on row 10 and data from row 11; three data rows return 14, which
                // becomes 13 here, and headerLastRow becomes 10, the column header row.
                lastRow--;
                headerLastRow += 4;
                exlExcelFile.SetPrintArea(1, headerLastRow, headerLastRow+1, 1, lastRow, 23);
                exlExcelFile.SetPrintLine(headerLastRow);//ヘッダー項目行を印刷時1ページ目に表示する

                // Finishes the workbook under the report ID with the meet, event and sub numbers.
                exlExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo);

                exlExcelFile = null;

                XmlCov              = null;
                CommentCov          = null;
                IniCov              = null;
                mAthleticEvents     = null;
            }
            catch (Exception excExcepttion)
            {
                // This is null when the failure came before the ExcelExClass was constructed, so
                // there is nothing to dispose.
                if (exlExcelFile != null)
                {
                    // Excelファイルを途中で削除
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                exlExcelFile = null;

                XmlCov              = null;
                CommentCov          = null;
                IniCov              = null;
                mAthleticEvents     = null;

                // The exception is passed to the caller only after the fields have been cleared.
                throw excExcepttion;
            }
        }

        /// <summary>
        /// エクセルに印刷用リストの出力
        /// </summary>
        /// <param name="intParamRowIndex">行番号インデックス</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        /// <returns>行インデックス</returns>
        private int TimeraceTotalMainList(int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Set by each JyuniDisplayCov call. The value from the rank column is passed to
            // CovRyaku for the comment on the same row, before the previous-stage rank call
            // overwrites it.
            bool blnOverflow;
            ExcelWriteFormat objWriteSet = new ExcelWriteFormat();
            // 使用クラスの実例化 '存在確認用
            RecordingUnits objRycUnits = new RecordingUnits();

            // データビュー作成
            DataView objDataView = new DataView(ValueDataSet.Tables[0]);

            // データビューの行数を取得
            int intRows = objDataView.Count;

            // 指定行 ＋ 2：印刷範囲の余白分
            intParamRowIndex += 2;
            // Writes the list title and column header and moves the index forward by 2 through the
            // ref parameter.
            ExcelEditListHeader(ref intParamRowIndex, exlParamExcelFile);

            // リスト部開始行 = 指定行 ＋ 1
            intParamRowIndex++;

            // With no data rows only the header is written, and the returned index is the row
            // where data would have started.
            if (intRows > 0)
            {
                for (int intLoopCntLine = 0; intLoopCntLine < intRows; intLoopCntLine++)
                {
                    // Data cells go in the odd columns 1 to 23, matching the header labels.
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, objWriteSet);

                    exlParamExcelFile.Write4(intParamRowIndex, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(objDataView[intLoopCntLine]["JYUNI"]), out blnOverflow), Excel.XlHAlign.xlHAlignRight);
                    // The competitor number is built from the NUMBER1 text and the NUMBER2
                    // integer.
                    exlParamExcelFile.Write4(intParamRowIndex, 3, Write_KyogisyaNumber(MyParse.TO_Char(objDataView[intLoopCntLine]["NUMBER1"]), MyParse.TO_Int(objDataView[intLoopCntLine]["NUMBER2"])), Excel.XlHAlign.xlHAlignRight);

                    string strShimei = IniCov.Write_Shimei(MyParse.TO_Char(objDataView[intLoopCntLine]["KYOGISYAMEI"]),
                                                           MyParse.TO_Char(objDataView[intLoopCntLine]["GAKUNEN"]),
                                                           MyParse.TO_Char(objDataView[intLoopCntLine]["SEINEN"]));


                    exlParamExcelFile.Write4(intParamRowIndex, 5, strShimei, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 5); //列の幅　⇔　実際のフォントとその大きさ

                    exlParamExcelFile.Write4(intParamRowIndex, 7, MyParse.TO_Char(objDataView[intLoopCntLine]["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 7); //列の幅　⇔　実際のフォントとその大きさ

                    // A PrintSyozoku of "2" leaves out the place column (9) and "3" leaves out the
                    // affiliation name column (11); any other value prints both.
                    if (PrivateProFile.PrintSyozoku != "2")
                    {
                        // 所属地
                        exlParamExcelFile.Write4(intParamRowIndex, 9, MyParse.TO_Char(objDataView[intLoopCntLine]["SYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, 9); //列の幅　⇔　実際のフォントとその大きさ
                    }
                    if (PrivateProFile.PrintSyozoku != "3")
                    {
                        // 所属名
                        exlParamExcelFile.Write4(intParamRowIndex, 11, MyParse.TO_Char(objDataView[intLoopCntLine]["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, 11); //列の幅　⇔　実際のフォントとその大きさ
                    }

                    exlParamExcelFile.Write4(intParamRowIndex, 13, MyParse.TO_Char(objDataView[intLoopCntLine]["KIROKU"]), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex, 13);

                    // The wind value is written only for event kinds where the header also shows
                    // the wind column, as decided from mSyumokuKbn.
                    if (mAthleticEvents.GetKazeVisible(mSyumokuKbn))
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 15, MyParse.TO_Char(objDataView[intLoopCntLine]["KAZE"]), Excel.XlHAlign.xlHAlignRight);
                    }

                    // The overflow flag comes from the rank conversion in column 1 of this row.
                    exlParamExcelFile.Write4(intParamRowIndex, 17, CommentCov.CovRyaku(MyParse.TO_Char(objDataView[intLoopCntLine]["COMMENT"]),blnOverflow), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 17); //列の幅　⇔　実際のフォントとその大きさ

                    // Columns 19 to 23 hold the heat, lane and finishing order from the earlier
                    // stage.
                    exlParamExcelFile.Write4(intParamRowIndex, 19, MyParse.TO_Char(objDataView[intLoopCntLine]["SYUKEIMAEKUMI"]), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 21, MyParse.TO_Char(objDataView[intLoopCntLine]["SYUKEIMAELANE"]), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 23, XmlCov.JyuniDisplayCov(MyParse.TO_Int(objDataView[intLoopCntLine]["SYUKEIMAEJYUNI"]), out blnOverflow), Excel.XlHAlign.xlHAlignRight);

                    // Runs on loop counts 5, 10, 15 and so on, so a break comes after every five
                    // rows. With data starting at row 11, count 5 is row 16: the break is set at
                    // row 16 and a line is drawn under row 15.
                    if (0 < intLoopCntLine && intLoopCntLine % 5 == 0)
                    {
                        exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
                        exlParamExcelFile.Line3(intParamRowIndex - 1, 1, intParamRowIndex - 1, 23);
                    }
                    // 改行
                    intParamRowIndex++;
                }
            }

            // This is one past the last row written, and Execute subtracts 1 from it.
            return intParamRowIndex;
        }

        /// <summary>
        /// エクセルに帳票表タイトル部の出力
        /// </summary>
        /// <param name="intParamRowIndex">インデックス行設定：ref</param>
        /// <param name="exlParamExcelFile">ExcelExClass</param>
        private void ExcelEditListHeader(
            ref
               int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat objWriteSet = new ExcelWriteFormat();

            objWriteSet.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            objWriteSet.SetFontSize = 12;
            objWriteSet.SetFontBold = true;

            // In English the title is a format string, and the number of stages may be put into
            // it.
            if (IsEnglishResult())
            {
                int syumokuMaeKumi = 0;
                string title = ToEnglishString("タイムレース集計");

                // The filter picks the rows whose SYUKEIMAEKUMI equals the table's maximum. For
                // heats 1 to 3 the rows from heat 3 match and the count becomes 3. An empty table
                // gives no rows, so the total title and a count of 0 are used.
                DataRow[] rows = ValueDataSet.Tables[0].Select("SYUKEIMAEKUMI = MAX(SYUKEIMAEKUMI)");
                if (rows.Length > 0)
                {
                    syumokuMaeKumi = Convert.ToInt32(rows[0]["SYUKEIMAEKUMI"]);
                    title = ToEnglishString("タイムレース");
                }
                // The count fills the format's {0} placeholder, if the English text has one.
                string strTitle = string.Format(title,syumokuMaeKumi);
                exlParamExcelFile.Write2(intParamRowIndex, 1, strTitle, objWriteSet);
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, 1, "タイムレース", objWriteSet);
            }
           // 行の高さ設定「リスト行高さ」
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, objWriteSet);

            // 行番号を2上げる
            intParamRowIndex += 2;

            ExcelWriteFormat objWriteSet15 = new ExcelWriteFormat();

            // 行の高さ設定「リスト行高さ」
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, objWriteSet15);

            // ヘッダー部書く
            if (IsEnglishResult())
            {
                // 順位
                exlParamExcelFile.Write4(intParamRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignRight);
                // TextFit sizes the column to the header text.
                exlParamExcelFile.TextFit(intParamRowIndex, 1);//列の幅　⇔　実際のフォントとその大きさ

                // ﾅﾝﾊﾞｰ
                exlParamExcelFile.Write4(intParamRowIndex, 3, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignRight);

                // 氏名
                exlParamExcelFile.Write4(intParamRowIndex, 5, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);
                // 国籍／所属
                if (PrivateProFile.PrintSyozoku == "3")
                {
                    // 国籍
                    exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("国籍"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 9); 
                }
                else if (PrivateProFile.PrintSyozoku == "2")
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 11, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                }
                else
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                }

                // 記録
                exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);

                // 風
                if (mAthleticEvents.GetKazeVisible(mSyumokuKbn))
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 15, ToEnglishString("風力"), Excel.XlHAlign.xlHAlignRight);
                }

                // ｺﾒﾝﾄ
                exlParamExcelFile.Write4(intParamRowIndex, 17, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamRowIndex, 17);

                // （先頭にタイトル）
                string title = "(" + ToEnglishString("組（トラック）") + "  " + ToEnglishString(XmlCov.LeanTitle()) + "  " + ToEnglishString("順位") + ")";
                // An empty string is written to column 19 first, with left alignment, before the
                // cells are merged and the label is fitted.
                exlParamExcelFile.Write4(intParamRowIndex, 19, string.Empty, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, 19, intParamRowIndex, 23, title);
            }
            else
            {
                // 順位
                exlParamExcelFile.Write4(intParamRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignRight);

                // ﾅﾝﾊﾞｰ
                exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);

                // 氏名
                exlParamExcelFile.Write4(intParamRowIndex, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);
                // ｶﾅ
                exlParamExcelFile.Write4(intParamRowIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);

                // 所属名
                if (PrivateProFile.PrintSyozoku != "2")
                    exlParamExcelFile.Write4(intParamRowIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
                // These conditions match the data-row conditions, so each label sits above the
                // column it names.
                if (PrivateProFile.PrintSyozoku != "3")
                    exlParamExcelFile.Write4(intParamRowIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);

                // 記録
                exlParamExcelFile.Write4(intParamRowIndex, 13, "記録", Excel.XlHAlign.xlHAlignRight);

                // 風
                if (mAthleticEvents.GetKazeVisible(mSyumokuKbn))
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 15, "風", Excel.XlHAlign.xlHAlignRight);
                }

                // ｺﾒﾝﾄ
                exlParamExcelFile.Write4(intParamRowIndex, 17, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);

                // （先頭にタイトル）
                exlParamExcelFile.Write4(intParamRowIndex, 19, "組", Excel.XlHAlign.xlHAlignRight);
                // The lane heading comes from XmlCov, which has already been given the event codes
                // by SQL_Kyogimei.
                exlParamExcelFile.Write4(intParamRowIndex, 21, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 23, "着順", Excel.XlHAlign.xlHAlignRight);
            }
            // 下罫線引く
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 23, ExcelBaseClass.MyLinePosition.Bottom);
         }
         
        /// <summary>
        /// エクセルにタイトル項目を出力する処理
        /// </summary>
        /// <param name="exlParamExcelFile">ExcelExClass</param>
        /// <param name="intParamRightEndColumnIndex">表の右端列番号</param>
        /// <returns>タイトル部の最終行</returns>
        protected int TimeraceTotalTitle(
            ExcelExClass exlParamExcelFile, int intParamRightEndColumnIndex)
        {
            int intRtnTitleShumokuKbn = 0;
            int intRtnTitleKirokuKbn = 0;

            // intLenRekidai and intLenHikae track the last row of the left block (past records)
            // and of the right block (officials and round info). Both start at row 2.
            int intRtnPrintRow = 2;
            int intLenRekidai  = 2;
            int intLenNettei   = 2;
            int intLenHikae    = 2;
            // This must come first: it sets mSyumokuKbn and the XmlCov codes, and its out values
            // feed the later queries. With no event row both codes are Int32.MinValue.
            string strRtnTitleMei = SQL_Kyogimei(out intRtnTitleShumokuKbn, out intRtnTitleKirokuKbn);

            ExcelWriteFormat objWriteSet = new ExcelWriteFormat();
            objWriteSet.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;    //横位置「左詰め」
            objWriteSet.SetFontSize = 16;                          //フォントサイズ「１６」
            objWriteSet.SetFontBold = true;                            //太字「True」
            // Row 1 holds the event name at size 16 bold, passed through PrintStamp, with a row
            // height of 20.
            exlParamExcelFile.Write2(1, 1, PrintStamp(strRtnTitleMei), objWriteSet);
            exlParamExcelFile.SetRowHeight(1, 1, 20, objWriteSet);   //行の高さ「２０」

            string strRtnTitleTaikaiSyosai,strRtnTitleShinpanCyo, strRtnTitleKirokuSyunin,strRtnTitleShinpanCyo_2;
            // SQL_TAIKAI throws if the meet row is missing, and Execute's catch then disposes the
            // file.
            SQL_TAIKAI(intRtnTitleShumokuKbn, out strRtnTitleTaikaiSyosai, out strRtnTitleShinpanCyo, out strRtnTitleKirokuSyunin, out strRtnTitleShinpanCyo_2);
            // 大会詳細
            if (IniCov.Visible_TaikaiSyosai){
                // If any one profile value fails to convert, the catch overwrites all five fields
                // with the defaults.
                try
                {
                    mTaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                    mTaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                    mTaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                    mTaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);
                    mTaikaiBox.AfterRow = 5;

                }
                catch
                {
                    mTaikaiBox.PosX = 60f;
                    mTaikaiBox.PosY = 15f;
                    mTaikaiBox.Width = 392;
                    mTaikaiBox.Height = 100;
                    mTaikaiBox.AfterRow = 5;
                }

                //大会情報の出力Comm_BOX追加
                exlParamExcelFile.AddCommentBox(strRtnTitleTaikaiSyosai, mTaikaiBox.PosX, mTaikaiBox.PosY, mTaikaiBox.Width, mTaikaiBox.Height, "ＭＳ 明朝", 9);

                // リスト開始行指定
                intLenRekidai = mTaikaiBox.AfterRow;
                intLenNettei = mTaikaiBox.AfterRow;

            }
            // 審判者の出力
            if (IniCov.Visible_PrintReferee)
            {
                // The referee and record-chief lines go on rows 2 and 3 in the right-end column,
                // and the right block's last row becomes 4.
                exlParamExcelFile.Write(2, intParamRightEndColumnIndex, "審 判 長：" + strRtnTitleShinpanCyo, 8, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(3, intParamRightEndColumnIndex, "記録主任：" + strRtnTitleKirokuSyunin, 8, false, Excel.XlHAlign.xlHAlignRight);
                intLenHikae = 4;
            }
            // 時間の出力
            if (IniCov.Visible_PrintTime)
            {
                exlParamExcelFile.PageRightFooder();
            }

            // 歴代記録の出力
			List<string> lstRtnRekidaiKirokuInf;
            // The list is always assigned. Its count is added to the left block only when
            // SQL_Rekidai returns true.
            if (SQL_Rekidai(intRtnTitleShumokuKbn, intRtnTitleKirokuKbn, out lstRtnRekidaiKirokuInf))
            {
                intLenRekidai += lstRtnRekidaiKirokuInf.Count;
            }

            // 公認記録の出力
			List<string> lstRtnRoundInf = null;
            // lstRtnRoundInf stays null when round info is off, and it is read only under the same
            // condition below.
            if (IniCov.Visible_PrintRound)
            {
                SQL_NETTEI(out lstRtnRoundInf);
                intLenHikae += lstRtnRoundInf.Count;
            }

            // After these checks intRtnPrintRow is the larger of the two block ends.
            if (intLenRekidai > intLenHikae)
            {
                intRtnPrintRow = intLenRekidai;
            }
            if (intLenRekidai < intLenHikae)
            {
                intRtnPrintRow = intLenHikae;
            }
            else
            {
                intRtnPrintRow = intLenRekidai;
            }

            // Both blocks are aligned to end on the same last row. Example: left end 5+3=8 and
            // right end 4+2=6 give 8. The three records go on rows 6, 7 and 8, then 8-2=6 puts the
            // two round lines on rows 7 and 8.
            intRtnPrintRow -= lstRtnRekidaiKirokuInf.Count;
            for (int i = 0; i < lstRtnRekidaiKirokuInf.Count; i++)
            {
                intRtnPrintRow++;
                exlParamExcelFile.Write(intRtnPrintRow, 1, lstRtnRekidaiKirokuInf[i].ToString(), 8, false, Excel.XlHAlign.xlHAlignLeft);
            }
            if (IniCov.Visible_PrintRound)
            {
                intRtnPrintRow = intRtnPrintRow - lstRtnRoundInf.Count;
                for (int i = 0; i < lstRtnRoundInf.Count; i++)
                {
                    intRtnPrintRow++;
                    exlParamExcelFile.Write(intRtnPrintRow, intParamRightEndColumnIndex, lstRtnRoundInf[i].ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);
                }
            }
            // 印刷空行
            exlParamExcelFile.Line(intRtnPrintRow, 1, intRtnPrintRow, intParamRightEndColumnIndex, ExcelBaseClass.MyLinePosition.Bottom);
            ExcelWriteFormat objWriteSet11Height = new ExcelWriteFormat();

            // 行の高さ設定「印刷空行行高さ設定」
            for (int i = 2; i <= intRtnPrintRow + 1; i++)
            {
                exlParamExcelFile.SetRowHeight(i, 1, 11, objWriteSet11Height);
            }

            return intRtnPrintRow;
        }
        /// <summary>
        /// 競技名を取得する処理
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分
        /// 参照</param>
        /// <param name="intParamKirokuKB">記録区分
        /// 参照</param>
        /// <returns>競技名</returns>
        protected String SQL_Kyogimei(out int intParamShumokuKB, out int intParamKirokuKB)
        {
            string strRtn = string.Empty;
            // アスレ区分リストから混成区分のリストの区分コードを引っ張る
            // 種目、記録区分に該当する競技名を引っ張る
            AthleticEvents    mAthleticEvents = new AthleticEvents();

            // The mixed-event code is passed to the query as SYUMOKUKUBUN_KON.
            int intKonsei = mAthleticEvents.GetCode("Mixed");

            // English output uses the SELb744 query and the KYOGIMEI_E name. Otherwise SELa901 and
            // KYOGIMEI are used, with the same parameters.
            if (IsEnglishResult())
            {
                // 種目、記録区分に該当する競技名を引っ張る
                SQL_SELb744 rtn;
                rtn = PrintForTimeraceTotal.ExecuteSQL_SELb744(
                    new SQL_SELb744Parameters()
                    {
                        TAIKAINO = ValueTAIKAINO,
                        KYOGINO = ValueKYOGINO,
                        SYUMOKUNO_SUB = ValueSubNo,
                        SYUMOKUKUBUN_KON = intKonsei
                    }
                );

                // Only the first row is used when several match.
                if (1 <= rtn.Items.GetLength(0))
                {
                    strRtn = rtn.Items[0].KYOGIMEI_E;
                    intParamShumokuKB = rtn.Items[0].SYUMOKUKUBUN;
                    intParamKirokuKB = rtn.Items[0].KIROKUKUBUN;
                    XmlCov.SetParam(intParamKirokuKB, intParamShumokuKB);
                }
                else
                {
                    strRtn = String.Empty;
                    // When nothing matches, MinValue stands for "no event" and XmlCov.SetParam is
                    // not called.
                    intParamShumokuKB = Int32.MinValue;
                    intParamKirokuKB = Int32.MinValue;
                }
            }
            else
            {
                // 種目、記録区分に該当する競技名を引っ張る
                SQL_SELa901 rtn;
                rtn = PrintForTimeraceTotal.ExecuteSQL_SELa901(
                        new SQL_SELa901Parameters()
                        {
                            TAIKAINO = ValueTAIKAINO,
                            KYOGINO = ValueKYOGINO,
                            SYUMOKUNO_SUB = ValueSubNo,
                            SYUMOKUKUBUN_KON = intKonsei
                        }
                    );

                if (1 <= rtn.Items.GetLength(0))
                {
                    strRtn = rtn.Items[0].KYOGIMEI;
                    intParamShumokuKB = rtn.Items[0].SYUMOKUKUBUN;
                    intParamKirokuKB = rtn.Items[0].KIROKUKUBUN;
                    XmlCov.SetParam(intParamKirokuKB, intParamShumokuKB);
                }
                else
                {
                    strRtn = String.Empty;
                    intParamShumokuKB = Int32.MinValue;
                    intParamKirokuKB = Int32.MinValue;
                }
            }
            // Both the found case and the not-found case store the code here, for the wind-column
            // checks.
            mSyumokuKbn = intParamShumokuKB;
            return strRtn;

        }

        /// <summary>
        /// 大会情報取得SQL
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="strParamTaikaiShousai">大会詳細</param>
        /// <param name="strParamShinpanChou">審判長</param>
        /// <param name="strParamKirokuShunin">記録主任</param>
        /// <param name="strParamShinpanChou_Konsei">審判長_混成</param>
        protected void SQL_TAIKAI(int intParamShumokuKB, 
                                  out string strParamTaikaiShousai,
                                  out string strParamShinpanChou, 
                                  out string strParamKirokuShunin,
                                  out string strParamShinpanChou_Konsei)
        {
            // 引数で受け取った大会Noから大会情報を引っ張ってくる
            bool blnShinpanCyokonseiFlag = true;

            SQL_SELa902Parameters objSqlSELa902 = new SQL_SELa902Parameters();
            objSqlSELa902.TAIKAINO = ValueTAIKAINO;
            SQL_SELa902 objTAIKAIRow = PrintForTimeraceTotal.ExecuteSQL_SELa902(objSqlSELa902);

            // 大会情報取得
            if (objTAIKAIRow.Items.GetLength(0) <= 0)
            {
                // The message includes the meet number, and Source is set to this method's
                // signature text.
                throw new Exception(
                      "大会情報の取得に失敗しました。\n"
                    + "大会NO:"  + ValueTAIKAINO.ToString()
                )
                {
                    Source = "MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130101EXECUTE.SQL_TAIKAI(" +
                            "      int SyumokuKbn, out string TaikaiSyosai, out string SinpanCyo, out string KirokuSyunin, out string SinpanCyo2)"
                };
            }

            // 大会詳細
            strParamTaikaiShousai = GetOriginalSyousai(objTAIKAIRow.Items[0].SYOSAI);

            // 審判長
            strParamShinpanChou = XmlCov.Sinpan(intParamShumokuKB, objTAIKAIRow.ResultSet.Tables[0].Rows[0]);

            // 記録主任
            strParamKirokuShunin = objTAIKAIRow.Items[0].KIROKU_SYUNIN;

            if (blnShinpanCyokonseiFlag)
            {
                AthleticEvents mAthleticEvents = new AthleticEvents();

                // 審判長_混成
                strParamShinpanChou_Konsei = XmlCov.Sinpan(mAthleticEvents.GetCode("Mixed"), objTAIKAIRow.ResultSet.Tables[0].Rows[0]);
            } else
            {
                strParamShinpanChou_Konsei = string.Empty;
            }
        }
        /// <summary>
        /// 歴代記録取得SQL
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamKirokuKB">記録区分</param>
        /// <returns>戻り値格納配列</returns>
        protected bool SQL_Rekidai(int intParamShumokuKB, int intParamKirokuKB, out List<String> lstParamRekidaiKirokuInf)
        {
            // This makes sure the out list is assigned; RekidaiList's own out parameter then
            // replaces it.
            lstParamRekidaiKirokuInf = new List<String>();

            SQL_SELa903 TenipRecords = PrintForTimeraceTotal.ExecuteSQL_SELa903(
                new SQL_SELa903Parameters()
                {
                    TAIKAINO = ValueTAIKAINO,
                    KYOGINO = ValueKYOGINO,
                    SABUNO = ValueSubNo
                }
                );

            {
                CommonSQL mCommonSQL = new CommonSQL();
                // TimeraceTotalTitle uses the bool to decide whether the list's count adds to the
                // left block height.
                return mCommonSQL.RekidaiList(intParamShumokuKB, intParamKirokuKB, TenipRecords.ResultSet.Tables[0], out lstParamRekidaiKirokuInf);
            }
        }
        /// <summary>
        /// 公認記録取得SQL
        /// </summary>
        /// <param name="lstParamRoundInf">公認記録リスト</param>
        /// <returns>戻り値格納配列</returns>
		protected bool SQL_NETTEI(out List<String> lstParamRoundInf)
        {
            SQL_SELa904 objNetteiKirokuMei = PrintForTimeraceTotal.ExecuteSQL_SELa904(
                new SQL_SELa904Parameters()
                {
                    TAIKAINO = ValueTAIKAINO,
                    KYOGINO = ValueKYOGINO,
                    SUBNO = ValueSubNo
                }
                );

            {
                CommonSQL mCommonSQL = new CommonSQL();
                // TimeraceTotalTitle ignores the bool returned here and uses only the count of the
                // out list.
                return mCommonSQL.NetteiList(objNetteiKirokuMei.ResultSet.Tables[0], out lstParamRoundInf);
            }
        }
    }
}
