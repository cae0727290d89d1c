/*
 * Builds the final-results list (決勝一覧) workbook from an Excel template. It writes officials, a
 * three-line title block and a header row at the top. Then, for each gender code (1 男子, 2 女子, 3
 * 混合), it writes the top eight placings of each event across eight two-column pairs, the
 * combined-event results with per-day records, and the team-competition scores. Execute uses
 * ValueSeibetuFlg, ValueExcelOutputSavePath and ValueSortKind to decide whether everything lands
 * on one sheet or on three copied sheets, and which list writers run in which order. TaikaiInfoOut
 * creates the m_IniCov, m_CommentCov and m_RecordingUnits helpers that every list writer uses, so
 * it must run before them on each sheet. The list writers pass the Excel row along: each takes the
 * last row used, starts one row below it and returns the deepest row it wrote, which is how the
 * blocks stack without overlapping.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.FinalList
{
    /// <summary>
    /// 決勝一覧　管理用クラス
    /// </summary>
    internal class C150201EXECUTE : BaseInfo
    {
        /// <summary>設定ファイル管理オブジェクト</summary>
        protected IniConvert m_IniCov;
        /// <summary>コメント管理オブジェクト</summary>
        protected CommentCollection m_CommentCov;
        /// <summary>公認単位取得用XMLファイル管理オブジェクト</summary>
        protected RecordingUnits m_RecordingUnits;
        /// <summary>1位を出力する基準列</summary>
        private int m_KijyunColumnIndex = 3;

        /// <summary>
        /// 実行の制御部
        /// </summary>
        internal void Execute()
        {
            // Execute writes the whole report and then hands the workbook to EndJob. ExcelFile
            // stays non-null until then, so the catch block can dispose a half-built workbook.
            // Rows start at 8, the header row returned by Output_dataheader. Each later writer
            // receives the last row used and returns the deepest row it wrote.
            ExcelExClass ExcelFile = null;
            try
            {
                // Zero is never used as a real row; Output_dataheader's return value replaces it
                // before any list writer runs.
                int intRow = 0;

                // An empty ValueExcelOutputSavePath is the full-tally mode (marked 全集計 in the list
                // writers), and the report goes to the default output path. A non-empty value is
                // the selective mode (選択集計) and is itself the save path. The writers repeat this
                // same test to pick their queries, so the branches here and in the writers must
                // stay in step.
                if (string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    // The template and the default output share the same relative name under
                    // FinalList; ValueOutputFlg is handed to ExcelExClass as it is.
                    ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\FinalList\150201決勝一覧.xls"), GetOutPath(@"\FinalList\150201決勝一覧.xls"));
                }
                else
                {
                    ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\FinalList\150201決勝一覧.xls"), ValueExcelOutputSavePath);
                }

                // A ValueSeibetuFlg of 0 puts all three gender codes on one sheet, one after
                // another. Any other value builds one copied sheet per gender code.
                if (ValueSeibetuFlg == 0)
                {
                    ExcelFile.Open();
                    // In single-sheet mode the template's first sheet is written directly; nothing
                    // is copied or deleted.
                    ExcelFile.SheetsSelect(1);

                    // Output_Sinpan reads none of the three helper fields, so it may run before
                    // TaikaiInfoOut. The list writers below need the helpers that TaikaiInfoOut
                    // creates and would hit null fields if moved above it.
                    Output_Sinpan(ExcelFile);

                    //大会基本情報出力
                    TaikaiInfoOut(ExcelFile);

                    //ヘッダ出力
                    intRow = Output_dataheader(ExcelFile, 8);

                    #region 一覧表出力

                    // The same full/selective test as at the top chooses which writers run; the
                    // writers repeat it internally to choose their queries.
                    if (string.IsNullOrEmpty(ValueExcelOutputSavePath))
                    {
                        // In full mode a ValueSortKind of 1 uses Output_List for codes 1, 2 and 3,
                        // followed by the team scores for the same three codes. Output_List prints
                        // each 種別's combined events right after that 種別's ordinary events.
                        if (ValueSortKind == 1)
                        {
                            intRow = Output_List(ExcelFile, intRow, 1);
                            intRow = Output_List(ExcelFile, intRow, 2);
                            intRow = Output_List(ExcelFile, intRow, 3);
                            intRow = Output_TaikosenList(ExcelFile, intRow, 1);
                            intRow = Output_TaikosenList(ExcelFile, intRow, 2);
                            intRow = Output_TaikosenList(ExcelFile, intRow, 3);
                        }
                        else
                        {
                            // Any other ValueSortKind in full mode alternates the ordinary and
                            // combined lists per gender code, then appends the three team-score
                            // passes. Each call starts below the row returned by the call before
                            // it.
                            intRow = Output_TujyouList(ExcelFile, intRow, 1);
                            intRow = Output_KonseiList(ExcelFile, intRow, 1);
                            intRow = Output_TujyouList(ExcelFile, intRow, 2);
                            intRow = Output_KonseiList(ExcelFile, intRow, 2);
                            intRow = Output_TujyouList(ExcelFile, intRow, 3);
                            intRow = Output_KonseiList(ExcelFile, intRow, 3);
                            intRow = Output_TaikosenList(ExcelFile, intRow, 1);
                            intRow = Output_TaikosenList(ExcelFile, intRow, 2);
                            intRow = Output_TaikosenList(ExcelFile, intRow, 3);
                        }
                    }
                    else
                    {
                        // In selective mode a non-negative ValueSortKind prints results only
                        // (ordinary, then combined, per gender code), and a negative one prints
                        // team scores only. TaikaiInfoOut and CheckSyubetuAndSeibetuNo use the
                        // same split.
                        if (0 <= ValueSortKind)
                        {
                            intRow = Output_TujyouList(ExcelFile, intRow, 1);
                            intRow = Output_KonseiList(ExcelFile, intRow, 1);
                            intRow = Output_TujyouList(ExcelFile, intRow, 2);
                            intRow = Output_KonseiList(ExcelFile, intRow, 2);
                            intRow = Output_TujyouList(ExcelFile, intRow, 3);
                            intRow = Output_KonseiList(ExcelFile, intRow, 3);
                        }
                        else
                        {
                            intRow = Output_TaikosenList(ExcelFile, intRow, 1);
                            intRow = Output_TaikosenList(ExcelFile, intRow, 2);
                            intRow = Output_TaikosenList(ExcelFile, intRow, 3);
                        }
                    }
                    #endregion

                    //印刷日を出力
                    ExcelFile.Write4(intRow + 1, m_KijyunColumnIndex + 15, m_CommentCov.FooterText(), Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight);

                    // EndJob receives the report ID and the tournament number. ExcelFile is nulled
                    // afterwards so the catch block never disposes a workbook that EndJob has
                    // already taken over.
                    ExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO);
                    ExcelFile = null;
                }
                else
                {
                    // The template is opened once; its sheet 1 is the master that each loop pass
                    // clones.
                    ExcelFile.Open();
                    for (int I = 1; I <= 3; I++)
                    {
                        // SheetCopy returns the new sheet's number. Selecting it makes all writes
                        // below go to the copy rather than the template.
                        int intSheetNO = ExcelFile.SheetCopy(1);
                        ExcelFile.SheetsSelect(intSheetNO);

                        // The sheet is named before anything is written, using the gender code of
                        // this pass.
                        SetSheetMei(ExcelFile, I);

                        // Officials, title and header are written again on every copy, and
                        // TaikaiInfoOut gives each sheet fresh helper objects.
                        Output_Sinpan(ExcelFile);

                        //大会基本情報出力
                        TaikaiInfoOut(ExcelFile);

                        //ヘッダ出力
                        intRow = Output_dataheader(ExcelFile, 8);

                        #region 一覧表出力

                        // The mode and sort choices match the single-sheet branch, restricted to
                        // gender code I.
                        if (string.IsNullOrEmpty(ValueExcelOutputSavePath))
                        {
                            if (ValueSortKind == 1)
                            {
                                // With ValueSortKind 1 in full mode, combined events come from
                                // inside Output_List, so no separate combined call follows.
                                intRow = Output_List(ExcelFile, intRow, I);
                                intRow = Output_TaikosenList(ExcelFile, intRow, I);
                            }
                            else
                            {
                                intRow = Output_TujyouList(ExcelFile, intRow, I);
                                intRow = Output_KonseiList(ExcelFile, intRow, I);
                                intRow = Output_TaikosenList(ExcelFile, intRow, I);
                            }
                        }
                        else
                        {
                            // In selective mode a negative ValueSortKind again leaves only the
                            // team scores.
                            if (0 <= ValueSortKind)
                            {
                                intRow = Output_TujyouList(ExcelFile, intRow, I);
                                intRow = Output_KonseiList(ExcelFile, intRow, I);
                            }
                            else
                            {
                                intRow = Output_TaikosenList(ExcelFile, intRow, I);
                            }
                        }
                        #endregion

                        //印刷日を出力
                        ExcelFile.Write4(intRow + 1, m_KijyunColumnIndex + 15, m_CommentCov.FooterText(), Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight);

                        //混合表が印刷対象外なら、混合シートを削除（ヘッダしかない場合）
                        if (I == 3 && intRow == 8)
                        {
                            // Only the 混合 sheet is removed when empty. intRow still equal to 8
                            // means no writer moved past the header row. Empty 男子 or 女子 sheets are
                            // kept.
                            ExcelFile.DeleteSheet(intSheetNO);
                        }
                    }
                    // The template sheet is deleted only after all three copies exist, because
                    // every pass copies from it.
                    ExcelFile.DeleteSheet(1);

                    ExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO);
                    ExcelFile = null;

                }
            }
            catch (Exception e)
            {
                // ExcelFile is non-null only before EndJob has run, so a failure during writing
                // closes the workbook here before the exception is rethrown.
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                throw e;
            }
        }

        /// <summary>
        /// 大会基本情報出力
        /// </summary>
        /// <param name="ExcelFile"></param>
        protected void TaikaiInfoOut(ExcelExClass ExcelFile)
        {
            // TaikaiInfoOut creates the three helper objects the list writers depend on and reads
            // the tournament row. It then writes the title block into the merged area at the
            // top-left: the tournament name with its 競技会区分 code, the venue with its code, and the
            // date range, one per line.
            try
            {
                // Each call replaces all three helpers; in per-gender mode this happens once per
                // sheet.
                m_IniCov = new IniConvert();
                m_CommentCov = new CommentCollection();
                // The first result table of SQL_SELa713 is loaded as the comment table. CovRyaku
                // later uses it to shorten record comments in every list writer.
                SQL_SELa713 _Event = PrintForPrinting.ExecuteSQL_SELa713();
                m_CommentCov.GetCommentTable(_Event.ResultSet.Tables[0]);

                // m_RecordingUnits supplies ConvertDisplay, which formats every mark written by
                // the writers and by KounintxtOut2.
                m_RecordingUnits = new RecordingUnits();

                // All parts start empty, so a missing query row leaves them empty rather than
                // null.
                string s大会名 = string.Empty;
                string s競技会区分コード = string.Empty;
                string s競技場名 = string.Empty;
                string s競技場コード = string.Empty;

                string s開始日 = string.Empty;
                string s終了日 = string.Empty;

                SQL_SEL0b17Parameters _taikaiinfoParameters = new SQL_SEL0b17Parameters();
                _taikaiinfoParameters.TAIKAINO = ValueTAIKAINO;
                // If several rows come back, the last one wins, since each pass overwrites every
                // variable.
                foreach (SQL_SEL0b17Unit _unit in Finals.ExecuteSQL_SEL0b17(_taikaiinfoParameters))
                {
                    //大会名を取得
                    s大会名 = _unit.TAIKAIMEI;

                    //競技会区分コードがマイナス値ならスペース
                    if (_unit.KYOGIKAICODE < 0)
                    {
                        // A negative code counts as no code, so no bracketed code is added to the
                        // title below.
                        s競技会区分コード = string.Empty;
                    }
                    else
                    {
                        // A code of 0 is still printed; only negative codes are dropped.
                        s競技会区分コード = MyParse.TO_Char(_unit.KYOGIKAICODE);
                    }


                    //競技場名を取得
                    s競技場名 = _unit.KYOGIJOUMEI;
                    //競技場コードがマイナス値ならスペース
                    if (_unit.KYOGIJOCODE < 0)
                    {
                        // The venue code follows the same rule: a negative value means no 【】
                        // suffix after the venue name.
                        s競技場コード = string.Empty;
                    }
                    else
                    {
                        s競技場コード = MyParse.TO_Char(_unit.KYOGIJOCODE);
                    }
                    //開始日を取得
                    s開始日 = _unit.KAISI;

                    //終了日を取得
                    s終了日 = _unit.SYURYO;
                }

                // Rows 1–7 of columns 1–15 become one cell for the title. The officials written in
                // columns 17 and 18 sit to its right, and the header starts at row 8.
                ExcelFile.MergeCells(1, 1, 7, 15);

                // strTaikai collects the three title lines, joined by CRLF.
                string strTaikai = string.Empty;
                // Full mode always uses the tournament name from the database and its 競技会区分 code.
                if(string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    strTaikai = s大会名;
                    if (!string.IsNullOrEmpty(s競技会区分コード))
                    {
                        strTaikai = strTaikai + " 【" + s競技会区分コード + "】";
                    }
                    
                    strTaikai = strTaikai + "\r\n";
                }
                else
                {
                    // In selective mode with a non-negative ValueSortKind, the database name is
                    // replaced by ValueTaikaiMei when that is set. ValueKyogikaiCode is added in
                    // 【】 only when it is above zero. When ValueTaikaiMei is empty, ValueSyubetuMei
                    // alone is used.
                    if (0 <= ValueSortKind)
                    {
                        if (!string.IsNullOrEmpty(ValueTaikaiMei))
                        {
                            s大会名 = ValueTaikaiMei;
                            // Here a code of zero or less is left off, whereas the database code
                            // above is still printed at zero.
                            if (0 < ValueKyogikaiCode)
                            {
                                s大会名 = s大会名 + " 【" + ValueKyogikaiCode.ToString() + "】";
                            }
                        }
                        else
                        {
                            s大会名 = ValueSyubetuMei;
                        }

                        // strTaikai is still empty at this point, so this sets the first line.
                        strTaikai = strTaikai + s大会名 + "\r\n";
                    }
                    else
                    {
                        // A negative ValueSortKind in selective mode builds the first line the
                        // same way full mode does.
                        strTaikai = s大会名;
                        if (!string.IsNullOrEmpty(s競技会区分コード))
                        {
                            strTaikai = strTaikai + " 【" + s競技会区分コード + "】";
                        }

                        strTaikai = strTaikai + "\r\n";
                    }
                }

                // The second line is the venue name, with its code in 【】 when one was found.
                strTaikai = strTaikai + s競技場名;
                if (!string.IsNullOrEmpty(s競技場コード))
                {
                    strTaikai = strTaikai + " 【" + s競技場コード + "】";
                }

                strTaikai = strTaikai + "\r\n";


                // Turns an eight-character yyyyMMdd value into yyyy/MM/dd. The second insert is at
                // index 7 because the first slash already moved the month one place to the right.
                // Insert throws ArgumentOutOfRangeException when the text has fewer than six
                // characters, and that includes the empty string left when the query returned no
                // row.
                s開始日 = s開始日.Insert(4, "/");
                s開始日 = s開始日.Insert(7, "/");
                s終了日 = s終了日.Insert(4, "/");
                s終了日 = s終了日.Insert(7, "/");

                // The third line is the start and end joined by a full-width tilde.
                string s書式 = s開始日 + " ～ " + s終了日;
                strTaikai = strTaikai + s書式;

                // Top/left alignment keeps the three lines at the upper-left of the merged block;
                // 13-point bold sets it apart as the heading.
                ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
                WriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignTop;
                WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                WriteFormat.SetFontSize = 13;
                WriteFormat.SetFontBold = true;

                // Cell (1,1) is the anchor of the merged title area, so the text fills the whole
                // block.
                ExcelFile.Write2(1, 1, strTaikai, WriteFormat);
            }
            catch (Exception e)
            {
                // The exception is rethrown to Execute, which disposes the workbook.
                throw e;
            }
        }

        /// <summary>
        /// 審判記録情報
        /// </summary>
        /// <param name="ExcelFile"></param>
        private void Output_Sinpan(ExcelExClass ExcelFile)
        {
            // Output_Sinpan writes the officials as label/name pairs in columns 17 and 18. It
            // starts at row 7 and moves up one row per printed entry, so the list grows upward
            // from just above the header.
            try
            {
                // Row 7 is the row directly above the header at row 8.
                int intRow = 7;

                SQL_SELa504Parameters _telopPrintParam = new SQL_SELa504Parameters();
                _telopPrintParam.TAIKAINO = ValueTAIKAINO;
                SQL_SELa504 _telopPrintInfo = PrintForRollCall.ExecuteSQL_SELa504(_telopPrintParam);
                // The query must return at least one row; indexing an empty result throws before
                // anything is written.
                DataRow row = _telopPrintInfo.ResultSet.Tables[0].Rows[0];

                // The race-walking and race referee names are read here, but only the names tested
                // below reach the sheet.
                string s記録主任 = _telopPrintInfo.Items[0].KIROKU_SYUNIN;
                string s招集所審判長 = _telopPrintInfo.Items[0].SINPAN_SYOSYUJO;
                string s競走審判長 = _telopPrintInfo.Items[0].SINPAN_KYOSO;
                string s競歩審判長 = _telopPrintInfo.Items[0].SINPAN_KYOHO;
                string s混成審判長 = _telopPrintInfo.Items[0].SINPAN_KONSEI;
                string s投てき審判長 = _telopPrintInfo.Items[0].SINPAN_THROW;
                string s跳躍審判長 = _telopPrintInfo.Items[0].SINPAN_JUMP;
                string sトラック審判長 = _telopPrintInfo.Items[0].SINPAN_TRACK;
                // The start referee's name comes from SYOSAI through GetStartShinpanMei, not from
                // a column of its own.
                string sスタート審判長 = GetStartShinpanMei(_telopPrintInfo.Items[0].SYOSAI);

                // Names are right-aligned against column 18. Labels use distributed alignment so
                // short and long titles fill the same width.
                ExcelWriteFormat xlsFormat1 = new ExcelWriteFormat();
                xlsFormat1.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                ExcelWriteFormat xlsFormat2 = new ExcelWriteFormat();
                xlsFormat2.SetYokoIchi = Excel.XlHAlign.xlHAlignDistributed;

                // 記録主任 always owns row 7: the decrement after this block runs even when the name
                // is empty. In that case row 7 stays blank and the other officials start at row 6.
                if (!string.IsNullOrEmpty(s記録主任))
                {
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 14, "記録主任", xlsFormat2, 9);
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 15, s記録主任, xlsFormat1, 9);
                    ExcelFile.TextFit(intRow, m_KijyunColumnIndex + 15);
                }
                // This decrement is unconditional, unlike the ones in the blocks below.
                intRow--;

                // From here on, an official takes a row only when a name exists. Example: with
                // only 記録主任, 混成審判長 and トラック審判長 present, they go to rows 7, 6 and 5.
                if (!string.IsNullOrEmpty(s招集所審判長))
                {
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 14, "招集所審判長", xlsFormat2, 9);
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 15, s招集所審判長, xlsFormat1, 9);
                    ExcelFile.TextFit(intRow, m_KijyunColumnIndex + 15);
                    intRow--;
                }

                if (!string.IsNullOrEmpty(s混成審判長))
                {
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 14, "混成審判長", xlsFormat2, 9);
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 15, s混成審判長, xlsFormat1, 9);
                    ExcelFile.TextFit(intRow, m_KijyunColumnIndex + 15);
                    intRow--;
                }

                if (!string.IsNullOrEmpty(s投てき審判長))
                {
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 14, "投てき審判長", xlsFormat2, 9);
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 15, s投てき審判長, xlsFormat1, 9);
                    ExcelFile.TextFit(intRow, m_KijyunColumnIndex + 15);
                    intRow--;
                }

                if (!string.IsNullOrEmpty(s跳躍審判長))
                {
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 14, "跳躍審判長", xlsFormat2, 9);
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 15, s跳躍審判長, xlsFormat1, 9);
                    ExcelFile.TextFit(intRow, m_KijyunColumnIndex + 15);
                    intRow--;
                }

                // The start referee is printed between the jump referee and the track referee in
                // this upward order.
                if (!string.IsNullOrEmpty(sスタート審判長))
                {
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 14, "スタート審判長", xlsFormat2, 9);
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 15, sスタート審判長, xlsFormat1, 9);
                    ExcelFile.TextFit(intRow, m_KijyunColumnIndex + 15);
                    intRow--;
                }

                // This entry is printed last and therefore highest. With all seven present, the
                // list reaches row 1, the top row of the title block, in columns outside its
                // merge.
                if (!string.IsNullOrEmpty(sトラック審判長))
                {
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 14, "トラック審判長", xlsFormat2, 9);
                    ExcelFile.Write3(intRow, m_KijyunColumnIndex + 15, sトラック審判長, xlsFormat1, 9);
                    ExcelFile.TextFit(intRow, m_KijyunColumnIndex + 15);
                    intRow--;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ヘッダ出力
        /// </summary>
        /// <param name="ExcelFile"></param>
        /// <returns></returns>
        private int Output_dataheader(ExcelExClass ExcelFile, int ExcelRow)
        {
            // Output_dataheader builds the header row. It merges each place column pair so that 1位
            // to 8位 each span a name column and a record column. It labels 日付 and 種目 in columns 1
            // and 2 and borders columns 1 to 18. The row is returned unchanged, so the writers
            // start their first block on the row below.
            try
            {
                // The pairs are (3,4), (5,6) … (17,18). m_KijyunColumnIndex + 2k is the name
                // column of place k+1, and the column after it is the record column.
                ExcelFile.MergeCells(ExcelRow, m_KijyunColumnIndex + 0, ExcelRow, m_KijyunColumnIndex + 1);
                ExcelFile.MergeCells(ExcelRow, m_KijyunColumnIndex + 2, ExcelRow, m_KijyunColumnIndex + 3);
                ExcelFile.MergeCells(ExcelRow, m_KijyunColumnIndex + 4, ExcelRow, m_KijyunColumnIndex + 5);
                ExcelFile.MergeCells(ExcelRow, m_KijyunColumnIndex + 6, ExcelRow, m_KijyunColumnIndex + 7);
                ExcelFile.MergeCells(ExcelRow, m_KijyunColumnIndex + 8, ExcelRow, m_KijyunColumnIndex + 9);
                ExcelFile.MergeCells(ExcelRow, m_KijyunColumnIndex + 10, ExcelRow, m_KijyunColumnIndex + 11);
                ExcelFile.MergeCells(ExcelRow, m_KijyunColumnIndex + 12, ExcelRow, m_KijyunColumnIndex + 13);
                ExcelFile.MergeCells(ExcelRow, m_KijyunColumnIndex + 14, ExcelRow, m_KijyunColumnIndex + 15);

                // Columns 1 and 2 stay single cells here; the list writers merge them vertically
                // per block.
                ExcelFile.Write4(ExcelRow, 1, "日付", Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write4(ExcelRow, 2, "種目", Excel.XlHAlign.xlHAlignCenter);

                // Each place label goes in the left cell of its merged pair.
                ExcelFile.Write4(ExcelRow, m_KijyunColumnIndex + 0, "1位", Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write4(ExcelRow, m_KijyunColumnIndex + 2, "2位", Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write4(ExcelRow, m_KijyunColumnIndex + 4, "3位", Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write4(ExcelRow, m_KijyunColumnIndex + 6, "4位", Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write4(ExcelRow, m_KijyunColumnIndex + 8, "5位", Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write4(ExcelRow, m_KijyunColumnIndex + 10, "6位", Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write4(ExcelRow, m_KijyunColumnIndex + 12, "7位", Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write4(ExcelRow, m_KijyunColumnIndex + 14, "8位", Excel.XlHAlign.xlHAlignCenter);

                // 18 is m_KijyunColumnIndex + 15, the record column of 8位.
                ExcelFile.Line(ExcelRow, 1, ExcelRow, 18, ExcelBaseClass.MyLinePosition.All, ExcelBaseClass.MyLineBold.B2_Thin);
            }
            catch (Exception e)
            {
                throw e;
            }
            // The row comes back unchanged (8 when called from Execute). Execute later compares
            // against that value to tell whether anything was written.
            return ExcelRow;
        }

        #region Outputメソッド群

        #region 通常一覧Output
        /// <summary>
        /// 大会競技種目ごとの一覧を出力(種別ごとに混成の一覧を続けて出力)
        /// </summary>
        /// <param name="exlParamExcelFile">Excelファイル管理オブジェクト(管理クラスに記録記事を出力するため)</param>
        /// <param name="intParamRowIndex">Excelの行インデックス(現在出力しているExcelの行、下記の種目名はこの種目の最初の行にセットされる)</param>
        /// <param name="intParamSeibetsuKB">種別区分(1:男子、2:女子、3:混合)</param>
        /// <returns>Excelの行インデックス(Excelの行、次に使うと思われる行のインデックスが入る）</returns>
        protected int Output_List(ExcelExClass exlParamExcelFile, int intParamRowIndex, int intParamSeibetsuKB)
        {
            // Output_List writes the ordinary event results for one gender code. Whenever the 種別
            // print number (SYUBETUPRINTNO) changes between events, it inserts that 種別's
            // combined-event lists through the four-argument Output_KonseiList. Each block covers
            // one event or one group of it: the date in column 1, the event text in column 2, and
            // per placing a name/record pair with the affiliation or relay members below. Tied
            // entries stack beneath each other in one pair. Rows are used in query order, so the
            // query's ordering of events, groups and ranks decides the layout. The return value is
            // the deepest row written.
            DataTable dtbTargetKyougiInf;
            try
            {
                SQL_SEL0b10Parameters _Param = new SQL_SEL0b10Parameters();
                _Param.TAIKAINO = ValueTAIKAINO;
                _Param.SEIBETUNO = intParamSeibetsuKB;

                // The first result table of SQL_SEL0b10 holds one row per placed entry for this
                // tournament and gender code.
                dtbTargetKyougiInf = Finals.ExecuteSQL_SEL0b10(_Param).ResultSet.Tables[0];
                // With no ordinary results, the gender's combined list is still printed through
                // the three-argument overload. If that is empty too, the row comes back unchanged.
                if (dtbTargetKyougiInf.Rows.Count == 0)
                {
                    //決勝記録がなければ混成の一覧のみ出力
                    return Output_KonseiList(exlParamExcelFile, intParamRowIndex, intParamSeibetsuKB);
                }

                //最初に記録のある競技会が来た時点で１行改ページさせる（地区毎に１競技会ずつ出力すると次の地区にあふれてしまうので）
                intParamRowIndex++;

                // -1 means "no previous row", so the first row always opens a new block and is
                // never taken as a tie.
                int intZennoKyogiNO = -1;
                int intZennoJyuni = -1;
                int intZennoKumiNO = -1;
                // Unlike the other writers, this one also tracks the 種別 print number, so it can
                // notice when a 種別 ends.
                int intZennoShubetuPrintNo = -1;

                string strSetteiNitei;  //設定認定区分用

                // Layout state: intSaveRowIndex is the top row of the current block and
                // intMaxRowIndex the deepest row written so far. intParamRowIndex is the row being
                // written, intMergeColumIndex the current column, and intSusumeRowIndex the count
                // of tied entries stacked under the current pair.
                int intSaveRowIndex = intParamRowIndex;      //出力させようとしているExcel行インデックスを保存していく
                int intSusumeRowIndex = 0;         //出力は、その列から見て同一順位なら１行すすめていく
                int intMergeColumIndex = -1;       //＋２する作業をする都合上、同一順位を+0列から+2列に出力することになるので行に合わせて同一順位の書く列番号を格納していく

                // Starting one row above the first block makes intMaxRowIndex + 1 equal the first
                // block's top row when that block opens.
                int intMaxRowIndex = intParamRowIndex - 1;  //今までに出力したなかでもっとも大きい行番号
                // Each relay sets this so its comment can find the right row; the value carries
                // over between rows until the next relay.
                int intRelayNinzu = -1;  //リレーメンバーの人数

                // Column 3 is the 1位 name column.
                intMergeColumIndex = m_KijyunColumnIndex + 0;

                // For each row: finish columns 1 and 2 of the running block, and open a new block
                // if the event or group changed. Then pick the column pair from the rank, write
                // the entry's lines and update intMaxRowIndex.
                foreach (DataRow kyougiInfRow in dtbTargetKyougiInf.Rows)
                {
                    // Columns 1 and 2 are merged again on every row, so the date and event cells
                    // always span the block so far. On the first row of a new block this call
                    // still uses the previous block's range, which closes that block.
                    if (intZennoKyogiNO != -1)
                    {
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex, 1);
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex, 2);
                        exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                    }
                    else
                    {
                        //競技会単位に競技区分と種目名を記載
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex + 1, 1);
                        // On the very first row, intMaxRowIndex + 1 equals intSaveRowIndex, so the
                        // merge covers just the first block's top row.
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex + 1, 2);
                        exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                    }

                    // A new block opens when KYOGINO changes, or when only KUMINO changes and
                    // ROUNDNO isn't 7. With ROUNDNO 7, all groups of one event share a block and
                    // their placings continue across the pairs.
                    if ((int)kyougiInfRow["KYOGINO"] != intZennoKyogiNO || ((int)kyougiInfRow["KYOGINO"] == intZennoKyogiNO && (int)kyougiInfRow["KUMINO"] != intZennoKumiNO && (int)kyougiInfRow["ROUNDNO"] != 7))
                    {
                        //すでにデータが記載されていたなら、罫線を引く
                        if (intZennoKyogiNO != -1)
                        {
                            // Frames each of the eight pairs from the finished block's top row to
                            // its deepest row.
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 0, intMaxRowIndex, m_KijyunColumnIndex + 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 2, intMaxRowIndex, m_KijyunColumnIndex + 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 4, intMaxRowIndex, m_KijyunColumnIndex + 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 6, intMaxRowIndex, m_KijyunColumnIndex + 7, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 8, intMaxRowIndex, m_KijyunColumnIndex + 9, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 10, intMaxRowIndex, m_KijyunColumnIndex + 11, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 12, intMaxRowIndex, m_KijyunColumnIndex + 13, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 14, intMaxRowIndex, m_KijyunColumnIndex + 15, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                            //種別が変わった時点でその種別の混成を出力
                            if ((int)kyougiInfRow["KYOGINO"] != intZennoKyogiNO && (int)kyougiInfRow["SYUBETUPRINTNO"] != intZennoShubetuPrintNo)
                            {
                                // The previous 種別's combined events are written only when both the
                                // event and the 種別 print number changed. The query maps that print
                                // number to the SYUBETUNO values to print.
                                SQL_SEL0b16Parameters _param = new SQL_SEL0b16Parameters();
                                _param.PRINTNO = intZennoShubetuPrintNo;

                                // Each SYUBETUNO gets its own combined list, starting below the
                                // finished block.
                                foreach (DataRow dr in Finals.ExecuteSQL_SEL0b16(_param).ResultSet.Tables[0].Rows)
                                {
                                    //種別ごとに出力
                                    intParamRowIndex = intMaxRowIndex;
                                    // Moving intSaveRowIndex and intMaxRowIndex to the returned
                                    // row makes the next ordinary block start after the combined
                                    // rows.
                                    intParamRowIndex = Output_KonseiList(exlParamExcelFile, intParamRowIndex, intParamSeibetsuKB, (int)dr["SYUBETUNO"]);
                                    intSaveRowIndex = intParamRowIndex;
                                    intMaxRowIndex = intParamRowIndex;
                                }
                            }
                        }

                        // Every new block starts again at the 1位 column.
                        intMergeColumIndex = m_KijyunColumnIndex + 0;

                        // This is not the final value. Because intZennoJyuni is reset to -1 just
                        // below, the rank-change branch sets intParamRowIndex to the new top row
                        // whenever JYUNI isn't -1.
                        intParamRowIndex = intSaveRowIndex;

                        // The new block begins on the row after the deepest row written so far,
                        // including relay members, extra wind lines and inserted combined lists.
                        intSaveRowIndex = intMaxRowIndex + 1;
                        intZennoJyuni = -1;
                        intSusumeRowIndex = 0;
                        // strSetteiNitei collects the text of this block's event cell.
                        strSetteiNitei = string.Empty;

                        // 日付を出力
                        exlParamExcelFile.Write4(intSaveRowIndex, 1,
                            ConvertToDateTimeFormat((string)kyougiInfRow["HIDUKE"], "yyyyMMdd", "M月d日"), Excel.XlHAlign.xlHAlignCenter);

                        // 種目名編集
                        // 種目（競技会名称 or 種目名称）
                        if (PrimaryGears.PrintSettings["Print"]["Syumoku"].Value == "1")
                        {
                            // 「競技会名を記入する」を選択したなら競技会名
                            strSetteiNitei += (string)kyougiInfRow["KYOGIMEI"];
                        }
                        else
                        {
                            // 上記以外は種目名
                            strSetteiNitei += (string)kyougiInfRow["SYUMOKUMEI"];
                        }

                        //組名称(無指定)
                        if (kyougiInfRow["RE_EXTEND1"] is System.DBNull)
                        {
                            // Without RE_EXTEND1, the group number is added only to later groups
                            // of the same event, because intZennoKyogiNO still holds the previous
                            // row's event here. Example: two groups of one event outside round 7
                            // show the event name alone, then the name followed by (2) when KUMINO
                            // is 2.
                            if ((int)kyougiInfRow["KYOGINO"] == intZennoKyogiNO && (int)kyougiInfRow["KUMINO"] != intZennoKumiNO &&
                                (int)kyougiInfRow["ROUNDNO"] != 7)
                            {
                                strSetteiNitei += "(" + (int)kyougiInfRow["KUMINO"] + ")";
                            }
                        }
                        //組名称(実名)
                        else if ((int)kyougiInfRow["RE_EXTEND1"] == 1)
                        {
                            // With RE_EXTEND1 equal to 1, every block outside round 7 gets a group
                            // label, the first group included.
                            if ((int)kyougiInfRow["ROUNDNO"] != 7)
                            {
                                // ToString turns a DBNull KUMIMEI into an empty string, so a
                                // missing group name falls back to the group number.
                                string _kumimei = kyougiInfRow["KUMIMEI"].ToString();
                                if (!string.IsNullOrEmpty(_kumimei))
                                {
                                    strSetteiNitei = strSetteiNitei + "(" + _kumimei + ")";
                                }
                                else
                                {
                                    strSetteiNitei += "(" + (int)kyougiInfRow["KUMINO"] + ")";
                                }
                            }
                        }
                        //組名称(組番号)
                        else
                        {
                            // Any other RE_EXTEND1 value behaves like the unset case: the first
                            // group stays bare and later groups get their number.
                            if ((int)kyougiInfRow["KYOGINO"] == intZennoKyogiNO && (int)kyougiInfRow["KUMINO"] != intZennoKumiNO &&
                                (int)kyougiInfRow["ROUNDNO"] != 7)
                            {
                                strSetteiNitei += "(" + (int)kyougiInfRow["KUMINO"] + ")";
                            }
                        }

                        // 風速表記（種目区分が1かつラウンドが6）
                        if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 1 && (int)kyougiInfRow["ROUNDNO"] == 6)
                        {
                            // For a SYUMOKUKUBUN 1 event in round 6, the wind is shown once, on a
                            // second line of the event cell. Per-entry wind is handled at the
                            // record further down.
                            strSetteiNitei += "\r\n風：" + (string)kyougiInfRow["EXTEND1"];
                        }

                        // 種目出力
                        exlParamExcelFile.Write4(intSaveRowIndex, 2, strSetteiNitei, Excel.XlHAlign.xlHAlignCenter);
                    }

                    //順位がおんなじなら１行すすめる
                    if ((int)kyougiInfRow["JYUNI"] == intZennoJyuni)
                    {
                        // A tie moves back to the pair just used and one row below the previous
                        // entry's last row. Example: first place at columns 3–4 leaves
                        // intMergeColumIndex at 5. A second first place goes back to 3, one row
                        // lower, and intSusumeRowIndex becomes 1.
                        intMergeColumIndex -= 2;
                        intParamRowIndex++;
                        intSusumeRowIndex++;

                        // A hairline under the previous entry separates the stacked tied entries
                        // within the pair.
                        exlParamExcelFile.Line(intParamRowIndex - 1, intMergeColumIndex, intParamRowIndex - 1, intMergeColumIndex + 1, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B1_Hairline);
                    }
                    else
                    {
                        //順位が変わったら
                        intMergeColumIndex += (2 * intSusumeRowIndex);
                        // Before this line, the column skips one pair per stacked tie, so the next
                        // rank lands under its own heading. Continuing the example: the next
                        // entry, in third place, gets 5 + 2 × 1 = 7, the 3位 column. Its rows
                        // restart at the block's top row.
                        intParamRowIndex = intSaveRowIndex;
                        intSusumeRowIndex = 0;
                    }


                    // SYUMOKUKUBUN 4 is handled as a relay: the team name goes on the first line
                    // and member rows go below, in place of an affiliation.
                    if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 4)
                    {
                        //リレー
                        string s団体チーム名 = MyParse.TO_Char(kyougiInfRow["KYOGISYAMEI"]);   // 団体チーム名

                        // The setting is read on every relay row; only a value that parses to 1
                        // adds the 所属地 prefix.
                        int SyozokuChi = MyParse.TO_Int(UtilityEfml.Utility.PrivateProFile.PrintTeamSyozokuchi);
                        //所属地名あり
                        if (SyozokuChi == 1)
                        {
                            string s所属地名略称 = MyParse.TO_Char(kyougiInfRow["SYOZOKUTIMEI"]);
                            if (!string.IsNullOrEmpty(s所属地名略称))
                            {
                                // The prefix is joined to the team name with a middle dot, and
                                // only when the abbreviation is non-empty.
                                s団体チーム名 = s所属地名略称 + "・" + s団体チーム名;
                            }
                        }

                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, s団体チーム名, 11, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                    }
                    else
                    {
                        //個人競技
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.Write_Shimei((string)kyougiInfRow["KYOGISYAMEI"], MyParse.TO_Char(kyougiInfRow["GAKUNEN"]), MyParse.TO_Char(kyougiInfRow["SEINEN"])), 11, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                    }

                    // One column to the right is the record column of the same pair.
                    intMergeColumIndex++;

                    // intKaze is the flag handed to ConvertDisplay, parsed from EXTEND2. For
                    // SYUMOKUKUBUN 5 it is forced to 0, so no 非公認 mark is shown.
                    int intKaze;
                    // 種目区分5の場合は非公認を表示しない
                    if (string.IsNullOrEmpty((string)kyougiInfRow["EXTEND2"]) || (int)kyougiInfRow["SYUMOKUKUBUN"] == 5)
                    {
                        intKaze = 0;
                    }
                    else
                    {
                        // Convert.ToInt32 throws FormatException when EXTEND2 holds non-numeric
                        // text.
                        intKaze = System.Convert.ToInt32((string)kyougiInfRow["EXTEND2"]);
                    }

                    // ConvertDisplay formats the raw KIROKU decimal according to KIROKUKUBUN and
                    // SYUMOKUKUBUN, with the flag just computed.
                    string strKiroku = m_RecordingUnits.ConvertDisplay((int)kyougiInfRow["KIROKUKUBUN"], (decimal)kyougiInfRow["KIROKU"], (int)kyougiInfRow["SYUMOKUKUBUN"], intKaze);

                    //風速を併記する記録
                    if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 6 || ((int)kyougiInfRow["ROUNDNO"] == 7 && (int)kyougiInfRow["SYUMOKUKUBUN"] == 1))
                    {
                        // For SYUMOKUKUBUN 6, and for SYUMOKUKUBUN 1 in round 7, the wind from
                        // EXTEND1 follows the mark in parentheses. These are cases where the event
                        // cell carries no wind line.
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strKiroku + "(" + (string)kyougiInfRow["EXTEND1"] + ")", 11, false, Excel.XlHAlign.xlHAlignRight);
                    }
                    else
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strKiroku, 11, false, Excel.XlHAlign.xlHAlignRight);
                    }

                    // Back to the name column for the second line.
                    intMergeColumIndex--;

                    //２行目

                    intParamRowIndex++;

                    // The members are looked up by the entry's own key: tournament, event, round,
                    // KUMINO2 and LANE.
                    if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 4)
                    {
                        //リレーメンバー
                        SQL_SEL0b0eParameters _RelayParam = new SQL_SEL0b0eParameters();
                        _RelayParam.TAIKAINO = ValueTAIKAINO;
                        _RelayParam.KYOGINO = (int)kyougiInfRow["KYOGINO"];
                        _RelayParam.ROUNDNO = (int)kyougiInfRow["ROUNDNO"];
                        _RelayParam.KUMINO = (int)kyougiInfRow["KUMINO2"];
                        _RelayParam.LANE = (int)kyougiInfRow["LANE"];

                        DataTable dtbRelayMember = Finals.ExecuteSQL_SEL0b0e(_RelayParam).ResultSet.Tables[0];

                        // The member count is kept for placing the comment below.
                        intRelayNinzu = dtbRelayMember.Rows.Count;

                        //該当メンバーをすべて出力
                        foreach (DataRow dataRow in dtbRelayMember.Rows)
                        {
                            // Each member takes its own row under the team name, in the name
                            // column.
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.Write_Shimei((string)dataRow["KYOGISYAMEI"], (string)dataRow["GAKUNEN"], (string)dataRow["SEINEN"]), 11, false, Excel.XlHAlign.xlHAlignLeft);
                            intParamRowIndex++;
                        }

                        // This undoes the last increment, leaving intParamRowIndex on the last
                        // member's row. With no members it returns to the team-name row.
                        intParamRowIndex--;
                    }
                    else
                    {

                        // A non-relay entry gets one affiliation line, built from the personal 所属地
                        // and the affiliation name.
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.SyozokuChiSyozoku((string)kyougiInfRow["KOJINSYOZOKUTIMEI"], (string)kyougiInfRow["SYOZOKUMEI"]), 11, false, Excel.XlHAlign.xlHAlignLeft);

                        // The affiliation is fitted only when the record column beside it will
                        // also carry text: a comment, or a SYUMOKUKUBUN 6 mark with wind above
                        // 2.0.
                        bool boolKazeFlag = false;

                        if (!string.IsNullOrEmpty((string)kyougiInfRow["RCOMMENT"]))
                        {
                            boolKazeFlag = true;
                        }
                        else if ((int)kyougiInfRow["SYUMOKUKUBUN"] != 5 && !string.IsNullOrEmpty((string)kyougiInfRow["EXTEND1"]) && KazeConvert((string)kyougiInfRow["EXTEND1"]) > 2.0)
                        {
                            if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 6)
                            {
                                boolKazeFlag = true;
                            }
                        }

                        if (boolKazeFlag)
                        {
                            exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                        }
                    }

                    //３行目
                    intMergeColumIndex++;

                    // This holds the 公認 text for a wind-aided SYUMOKUKUBUN 6 entry. It is written
                    // at size 8 rather than 11.
                    string strRecordLongComentOut = string.Empty; //記録欄コメントの文字が途中で切れちゃう問題対策

                    //コメント付与
                    if (!string.IsNullOrEmpty((string)kyougiInfRow["RCOMMENT"]))
                    {
                        // CovRyaku shortens the comment using the table loaded in TaikaiInfoOut.
                        string s記録コメント = m_CommentCov.CovRyaku((string)kyougiInfRow["RCOMMENT"]);

                        // For a relay, intParamRowIndex sits on the last member row. Subtracting
                        // the member count and adding one lands on the first member row, directly
                        // under the team name. Example: a team on row 10 with four members on rows
                        // 11–14 gives 14 − 4 + 1 = 11.
                        if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 4)
                        {
                            //リレーならチーム名の行に出力
                            exlParamExcelFile.Write(intParamRowIndex - intRelayNinzu + 1, intMergeColumIndex, s記録コメント, 11, false, Excel.XlHAlign.xlHAlignRight);
                        }
                        else
                        {
                            // An individual's comment goes on the affiliation line, in the record
                            // column beside it.
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, s記録コメント, 11, false, Excel.XlHAlign.xlHAlignRight);
                        }

                        //追い風参考なら下の段に公認記録を出力
                        if ((int)kyougiInfRow["SYUMOKUKUBUN"] != 5 && !string.IsNullOrEmpty((string)kyougiInfRow["EXTEND1"]) && KazeConvert((string)kyougiInfRow["EXTEND1"]) > 2.0)
                        {
                            // Wind above 2.0 adds an extra line for any SYUMOKUKUBUN except 5, but
                            // only SYUMOKUKUBUN 6 gets text from KounintxtOut2. For the others an
                            // empty string is written, and the row is still used.
                            if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 6)
                            {
                                // The final argument 1 is the SYUMOKUKUBUN that KounintxtOut2
                                // passes to ConvertDisplay for the 公認 mark.
                                strRecordLongComentOut = KounintxtOut2((int)kyougiInfRow["KYOGINO"],
                                                                                      (int)kyougiInfRow["KYOGISYANO"],
                                                                                      (string)kyougiInfRow["EXTEND1"],
                                                                                      (int)kyougiInfRow["KIROKUKUBUN"],
                                                                                      1);
                            }
                            else
                            {
                                strRecordLongComentOut = string.Empty;
                            }
                            // The 公認 line goes below the comment, because the comment already
                            // occupies the affiliation line.
                            intParamRowIndex++;
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strRecordLongComentOut, 8, false, Excel.XlHAlign.xlHAlignRight);
                        }

                    }
                    else if ((int)kyougiInfRow["SYUMOKUKUBUN"] != 5 && !string.IsNullOrEmpty((string)kyougiInfRow["EXTEND1"]) && KazeConvert((string)kyougiInfRow["EXTEND1"]) > 2.0)
                    {
                        // Without a comment, the same wind test applies, and again only
                        // SYUMOKUKUBUN 6 gets any text.
                        if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 6)
                        {
                            strRecordLongComentOut = KounintxtOut2((int)kyougiInfRow["KYOGINO"],
                                                                                  (int)kyougiInfRow["KYOGISYANO"],
                                                                                  (string)kyougiInfRow["EXTEND1"],
                                                                                  (int)kyougiInfRow["KIROKUKUBUN"],
                                                                                  1);
                        }
                        else
                        {
                            strRecordLongComentOut = string.Empty;
                        }
                        // With no comment, the 公認 text uses the affiliation line itself, so no
                        // extra row is taken.
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strRecordLongComentOut, 8, false, Excel.XlHAlign.xlHAlignRight);
                    }

                    // The net move per entry is two columns (+1, −1, +1, +1), so the next placing
                    // starts in the following pair.
                    intMergeColumIndex++;

                    //決勝記録の何行目まで記載があるかを把握
                    if (intParamRowIndex > intMaxRowIndex)
                    {
                        // intMaxRowIndex keeps the deepest row of the block, which can come from a
                        // tied entry, relay members or the extra 公認 line.
                        intMaxRowIndex = intParamRowIndex;
                    }

                    // These are stored after writing, so the next row's block and tie tests
                    // compare against this entry.
                    intZennoKyogiNO = (int)kyougiInfRow["KYOGINO"];
                    intZennoJyuni = (int)kyougiInfRow["JYUNI"];
                    intZennoKumiNO = (int)kyougiInfRow["KUMINO"];
                    // The 種別 print number is kept so that a change can trigger that 種別's combined
                    // lists.
                    intZennoShubetuPrintNo = (int)kyougiInfRow["SYUBETUPRINTNO"];
                }
                //最後の競技の罫線を引く
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 0, intMaxRowIndex, m_KijyunColumnIndex + 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                // The loop closes a block only when the next one opens, so the last block's pair
                // frames and column 1–2 merge are drawn here.
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 2, intMaxRowIndex, m_KijyunColumnIndex + 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 4, intMaxRowIndex, m_KijyunColumnIndex + 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 6, intMaxRowIndex, m_KijyunColumnIndex + 7, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 8, intMaxRowIndex, m_KijyunColumnIndex + 9, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 10, intMaxRowIndex, m_KijyunColumnIndex + 11, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 12, intMaxRowIndex, m_KijyunColumnIndex + 13, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 14, intMaxRowIndex, m_KijyunColumnIndex + 15, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                // The final merge of columns 1 and 2 makes the last block's date and event cells
                // span all of its rows.
                exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex, 1);
                exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex, 2);
                exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                // The return value is the deepest row unless the combined lists below move it
                // further.
                intParamRowIndex = intMaxRowIndex;

                //最後の種別はここで出力

                SQL_SEL0b16Parameters _Param1 = new SQL_SEL0b16Parameters();
                // The combined lists for the last printed 種別 follow the final block.
                _Param1.PRINTNO = intZennoShubetuPrintNo;

                foreach (DataRow dr in Finals.ExecuteSQL_SEL0b16(_Param1).ResultSet.Tables[0].Rows)
                {
                    //種別ごとに出力
                    intParamRowIndex = intMaxRowIndex;
                    // Each call starts below the previous one, so the row after the last combined
                    // list is the one returned.
                    intParamRowIndex = Output_KonseiList(exlParamExcelFile, intParamRowIndex, intParamSeibetsuKB, (int)dr["SYUBETUNO"]);
                    intSaveRowIndex = intParamRowIndex;
                    intMaxRowIndex = intParamRowIndex;
                }

            }
            catch (Exception e)
            {
                // Rethrown to Execute, which disposes the workbook.
                throw e;
            }

            // The deepest row written, from which the next writer starts one row lower.
            return intParamRowIndex;
        }

        /// <summary>
        /// 大会競技種目ごとの一覧を出力(通常通りの大会競技会順、種別、種目順に出力)
        /// </summary>
        /// <param name="exlParamExcelFile">Excelファイル管理オブジェクト(管理クラスに記録記事を出力するため)</param>
        /// <param name="intParamRowIndex">Excelの行インデックス(現在出力しているExcelの行、下記の種目名はこの種目の最初の行にセットされる)</param>
        /// <param name="intParamSeibetsuKB">種別区分(1:男子、2:女子、3:混合)</param>
        /// <returns>Excelの行インデックス(Excelの行、次に使うと思われる行のインデックスが入る）</returns>
        protected int Output_TujyouList(ExcelExClass exlParamExcelFile, int intParamRowIndex, int intParamSeibetsuKB)
        {
            // Output_TujyouList writes the ordinary event results for one gender code. It uses the
            // same block, tie and three-line layout as Output_List but never inserts combined
            // events; Execute follows it with Output_KonseiList for that. It returns the deepest
            // row written, or the input row when the query has no rows.
            DataTable dtbTargetKyougiInf;
            try
            {
                // The full tally reads every final for the gender code from SQL_SEL0b0d.
                if (string.IsNullOrEmpty(ValueExcelOutputSavePath))  // 全集計の場合
                {
                    SQL_SEL0b0dParameters _Param = new SQL_SEL0b0dParameters();
                    _Param.TAIKAINO = ValueTAIKAINO;
                    _Param.SEIBETUNO = intParamSeibetsuKB;

                    dtbTargetKyougiInf = Finals.ExecuteSQL_SEL0b0d(_Param).ResultSet.Tables[0];
                    if (dtbTargetKyougiInf.Rows.Count == 0)
                    {
                        // Returning before the increment below keeps an empty list from using up a
                        // row.
                        return intParamRowIndex;
                    }
                }
                else  // 選択集計の場合
                {
                    // Selective mode also filters by ValueSyubetuNo, through SQL_SEL0b12.
                    SQL_SEL0b12Parameters _Param = new SQL_SEL0b12Parameters();
                    _Param.TAIKAINO = ValueTAIKAINO;
                    _Param.SEIBETUNO = intParamSeibetsuKB;
                    _Param.SYUBETUNO = ValueSyubetuNo;

                    dtbTargetKyougiInf = Finals.ExecuteSQL_SEL0b12(_Param).ResultSet.Tables[0];
                    if (dtbTargetKyougiInf.Rows.Count == 0)
                    {
                        return intParamRowIndex;
                    }
                }

                //最初に記録のある競技会が来た時点で１行改ページさせる（地区毎に１競技会ずつ出力すると次の地区にあふれてしまうので）
                intParamRowIndex++;

                // No 種別 print number is tracked here, because no combined lists are interleaved.
                int intZennoKyogiNO = -1;
                int intZennoJyuni = -1;
                int intZennoKumiNO = -1;

                string strSetteiNitei;  //設定認定区分用

                // The layout state has the same meaning as in Output_List: block top row, deepest
                // row, current row, current column and tie count.
                int intSaveRowIndex = intParamRowIndex;      //出力させようとしているExcel行インデックスを保存していく
                int intSusumeRowIndex = 0;         //出力は、その列から見て同一順位なら１行すすめていく
                int intMergeColumIndex = -1;       //＋２する作業をする都合上、同一順位を+0列から+2列に出力することになるので行に合わせて同一順位の書く列番号を格納していく

                // One row above the first block, so intMaxRowIndex + 1 is the first block's top
                // row.
                int intMaxRowIndex = intParamRowIndex - 1;  //今までに出力したなかでもっとも大きい行番号
                int intRelayNinzu = -1;  //リレーメンバーの人数

                intMergeColumIndex = m_KijyunColumnIndex + 0;

                // Each query row is one placed entry, used in query order.
                foreach (DataRow kyougiInfRow in dtbTargetKyougiInf.Rows)
                {
                    // As in Output_List, this re-merges columns 1 and 2 for the running block. On
                    // the first row of a new block it closes the previous block.
                    if (intZennoKyogiNO != -1)
                    {
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex, 1);
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex, 2);
                        exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                    }
                    else
                    {
                        //競技会単位に日付と種目名を記載
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex + 1, 1);
                        // On the first row this merge covers only the first block's top row.
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex + 1, 2);
                        exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                    }

                    // The block boundary is a new event, or a new group of the same event outside
                    // round 7.
                    if ((int)kyougiInfRow["KYOGINO"] != intZennoKyogiNO || ((int)kyougiInfRow["KYOGINO"] == intZennoKyogiNO && (int)kyougiInfRow["KUMINO"] != intZennoKumiNO && (int)kyougiInfRow["ROUNDNO"] != 7))
                    {
                        //すでにデータが記載されていたなら、罫線を引く
                        if (intZennoKyogiNO != -1)
                        {
                            // Frames the eight pairs of the block that just ended.
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 0, intMaxRowIndex, m_KijyunColumnIndex + 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 2, intMaxRowIndex, m_KijyunColumnIndex + 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 4, intMaxRowIndex, m_KijyunColumnIndex + 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 6, intMaxRowIndex, m_KijyunColumnIndex + 7, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 8, intMaxRowIndex, m_KijyunColumnIndex + 9, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 10, intMaxRowIndex, m_KijyunColumnIndex + 11, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 12, intMaxRowIndex, m_KijyunColumnIndex + 13, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 14, intMaxRowIndex, m_KijyunColumnIndex + 15, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        }

                        // The new block starts from the 1位 column again.
                        intMergeColumIndex = m_KijyunColumnIndex + 0;

                        intParamRowIndex = intSaveRowIndex;

                        // The next block starts below the deepest row already written.
                        intSaveRowIndex = intMaxRowIndex + 1;
                        intZennoJyuni = -1;
                        intSusumeRowIndex = 0;
                        strSetteiNitei = string.Empty;

                        // 日付を出力
                        exlParamExcelFile.Write4(intSaveRowIndex, 1,
                                                 ConvertToDateTimeFormat((string)kyougiInfRow["HIDUKE"], "yyyyMMdd", "M月d日"), Excel.XlHAlign.xlHAlignCenter);

                        // 種目名編集
                        // 種目（競技会名称 or 種目名称）
                        if (PrimaryGears.PrintSettings["Print"]["Syumoku"].Value == "1")
                        {
                            // 「競技会名を記入する」を選択したなら競技会名
                            strSetteiNitei += (string)kyougiInfRow["KYOGIMEI"];
                        }
                        else
                        {
                            // 上記以外は種目名
                            strSetteiNitei += (string)kyougiInfRow["SYUMOKUMEI"];
                        }

                        //組名称(無指定)
                        if (kyougiInfRow["RE_EXTEND1"] is System.DBNull)
                        {
                            // The group suffix follows the same rules as in Output_List: without
                            // RE_EXTEND1, only later groups of the same event are numbered.
                            if ((int)kyougiInfRow["KYOGINO"] == intZennoKyogiNO && (int)kyougiInfRow["KUMINO"] != intZennoKumiNO &&
                                (int)kyougiInfRow["ROUNDNO"] != 7)
                            {
                                strSetteiNitei += "(" + (int)kyougiInfRow["KUMINO"] + ")";
                            }
                        }
                        //組名称(実名)
                        else if ((int)kyougiInfRow["RE_EXTEND1"] == 1)
                        {
                            // With RE_EXTEND1 1, the group name (or number if the name is empty)
                            // is added to every block outside round 7.
                            if ((int)kyougiInfRow["ROUNDNO"] != 7)
                            {
                                string _kumimei = kyougiInfRow["KUMIMEI"].ToString();
                                if (!string.IsNullOrEmpty(_kumimei))
                                {
                                    strSetteiNitei = strSetteiNitei + "(" + _kumimei + ")";
                                }
                                else
                                {
                                    strSetteiNitei += "(" + (int)kyougiInfRow["KUMINO"] + ")";
                                }
                            }
                        }
                        //組名称(組番号)
                        else
                        {
                            // Other RE_EXTEND1 values number only the later groups, as in the
                            // unset case.
                            if ((int)kyougiInfRow["KYOGINO"] == intZennoKyogiNO && (int)kyougiInfRow["KUMINO"] != intZennoKumiNO &&
                                (int)kyougiInfRow["ROUNDNO"] != 7)
                            {
                                strSetteiNitei += "(" + (int)kyougiInfRow["KUMINO"] + ")";
                            }
                        }

                        // 風速表記（種目区分が1かつラウンドが6）
                        if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 1 && (int)kyougiInfRow["ROUNDNO"] == 6)
                        {
                            // The round-6 wind of a SYUMOKUKUBUN 1 event goes on a second line of
                            // the event cell.
                            strSetteiNitei += "\r\n風：" + (string)kyougiInfRow["EXTEND1"];
                        }

                        // 種目出力
                        exlParamExcelFile.Write4(intSaveRowIndex, 2, strSetteiNitei, Excel.XlHAlign.xlHAlignCenter);

                    }

                    //順位がおんなじなら１行すすめる
                    if ((int)kyougiInfRow["JYUNI"] == intZennoJyuni)
                    {
                        // A tie goes back one pair and one row below the previous entry, and the
                        // count of stacked ties increases by one.
                        intMergeColumIndex -= 2;
                        intParamRowIndex++;
                        intSusumeRowIndex++;

                        // A hairline separates the stacked tied entries inside the pair.
                        exlParamExcelFile.Line(intParamRowIndex - 1, intMergeColumIndex, intParamRowIndex - 1, intMergeColumIndex + 1, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B1_Hairline);
                    }
                    else
                    {
                        //順位が変わったら
                        intMergeColumIndex += (2 * intSusumeRowIndex);
                        // After a rank change, rows restart at the block top; the column already
                        // skipped one pair per stacked tie.
                        intParamRowIndex = intSaveRowIndex;
                        intSusumeRowIndex = 0;
                    }


                    // Relays print the team name, optionally prefixed by the 所属地 abbreviation, and
                    // list their members below.
                    if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 4)
                    {
                        //リレー
                        string s団体チーム名 = MyParse.TO_Char(kyougiInfRow["KYOGISYAMEI"]);   // 団体チーム名

                        // Only a PrintTeamSyozokuchi value that parses to 1 adds the prefix.
                        int SyozokuChi = MyParse.TO_Int(UtilityEfml.Utility.PrivateProFile.PrintTeamSyozokuchi);
                        //所属地名あり
                        if (SyozokuChi == 1)
                        {
                            string s所属地名略称 = MyParse.TO_Char(kyougiInfRow["SYOZOKUTIMEI"]);
                            if (!string.IsNullOrEmpty(s所属地名略称))
                            {
                                s団体チーム名 = s所属地名略称 + "・" + s団体チーム名;
                            }
                        }

                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, s団体チーム名, 11, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                    }
                    else
                    {
                        //個人競技
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.Write_Shimei((string)kyougiInfRow["KYOGISYAMEI"], MyParse.TO_Char(kyougiInfRow["GAKUNEN"]), MyParse.TO_Char(kyougiInfRow["SEINEN"])), 11, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                    }

                    // Moves to the record column of the pair.
                    intMergeColumIndex++;

                    // The flag for ConvertDisplay is 0 when EXTEND2 is empty or the entry is
                    // SYUMOKUKUBUN 5.
                    int intKaze;
                    // 種目区分5の場合は非公認を表示しない
                    if (string.IsNullOrEmpty((string)kyougiInfRow["EXTEND2"]) || (int)kyougiInfRow["SYUMOKUKUBUN"] == 5)
                    {
                        intKaze = 0;
                    }
                    else
                    {
                        intKaze = System.Convert.ToInt32((string)kyougiInfRow["EXTEND2"]);
                    }

                    // The mark is formatted from KIROKU with the record and event classifications.
                    string strKiroku = m_RecordingUnits.ConvertDisplay((int)kyougiInfRow["KIROKUKUBUN"], (decimal)kyougiInfRow["KIROKU"], (int)kyougiInfRow["SYUMOKUKUBUN"], intKaze);

                    //風速を併記する記録
                    if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 6 || ((int)kyougiInfRow["ROUNDNO"] == 7 && (int)kyougiInfRow["SYUMOKUKUBUN"] == 1))
                    {
                        // The wind follows the mark for SYUMOKUKUBUN 6 and for SYUMOKUKUBUN 1 in
                        // round 7.
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strKiroku + "(" + (string)kyougiInfRow["EXTEND1"] + ")", 11, false, Excel.XlHAlign.xlHAlignRight);
                    }
                    else
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strKiroku, 11, false, Excel.XlHAlign.xlHAlignRight);
                    }

                    // Back to the name column for the second line.
                    intMergeColumIndex--;

                    //２行目

                    intParamRowIndex++;
                    // Relay members are fetched with the entry's tournament, event, round, KUMINO2
                    // and LANE.
                    if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 4)
                    {
                        //リレーメンバー
                        SQL_SEL0b0eParameters _RelayParam = new SQL_SEL0b0eParameters();
                        _RelayParam.TAIKAINO = ValueTAIKAINO;
                        _RelayParam.KYOGINO = (int)kyougiInfRow["KYOGINO"];
                        _RelayParam.ROUNDNO = (int)kyougiInfRow["ROUNDNO"];
                        _RelayParam.KUMINO = (int)kyougiInfRow["KUMINO2"];
                        _RelayParam.LANE = (int)kyougiInfRow["LANE"];

                        DataTable dtbRelayMember = Finals.ExecuteSQL_SEL0b0e(_RelayParam).ResultSet.Tables[0];

                        // The member count is used to find the comment row for the relay.
                        intRelayNinzu = dtbRelayMember.Rows.Count;

                        foreach (DataRow dataRow in dtbRelayMember.Rows)
                        {
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.Write_Shimei((string)dataRow["KYOGISYAMEI"], (string)dataRow["GAKUNEN"], (string)dataRow["SEINEN"]), 11, false, Excel.XlHAlign.xlHAlignLeft);
                            intParamRowIndex++;
                        }

                        // The index ends on the last member row, or on the team row when there are
                        // no members.
                        intParamRowIndex--;
                    }
                    else
                    {

                        // The affiliation line for an individual entry.
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.SyozokuChiSyozoku((string)kyougiInfRow["KOJINSYOZOKUTIMEI"], (string)kyougiInfRow["SYOZOKUMEI"]), 11, false, Excel.XlHAlign.xlHAlignLeft);

                        // The affiliation is fitted only when a comment or a SYUMOKUKUBUN 6
                        // wind-aided mark will sit beside it.
                        bool boolKazeFlag = false;

                        if (!string.IsNullOrEmpty((string)kyougiInfRow["RCOMMENT"]))
                        {
                            boolKazeFlag = true;
                        }
                        else if ((int)kyougiInfRow["SYUMOKUKUBUN"] != 5 && !string.IsNullOrEmpty((string)kyougiInfRow["EXTEND1"]) && KazeConvert((string)kyougiInfRow["EXTEND1"]) > 2.0)
                        {
                            if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 6)
                            {
                                boolKazeFlag = true;
                            }
                        }

                        if (boolKazeFlag)
                        {
                            exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                        }

                    }

                    //３行目
                    intMergeColumIndex++;

                    // Filled only for wind-aided SYUMOKUKUBUN 6 entries and written at size 8.
                    string strRecordLongComentOut = string.Empty; //記録欄コメントの文字が途中で切れちゃう問題対策

                    //コメント付与
                    if (!string.IsNullOrEmpty((string)kyougiInfRow["RCOMMENT"]))
                    {
                        // The comment is shortened through the comment table loaded in
                        // TaikaiInfoOut.
                        string s記録コメント = m_CommentCov.CovRyaku((string)kyougiInfRow["RCOMMENT"]);

                        // For a relay, last member row − member count + 1 is the first member row,
                        // directly below the team name.
                        if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 4)
                        {
                            //リレーならチーム名の行に出力
                            exlParamExcelFile.Write(intParamRowIndex - intRelayNinzu + 1, intMergeColumIndex, s記録コメント, 11, false, Excel.XlHAlign.xlHAlignRight);
                        }
                        else
                        {
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, s記録コメント, 11, false, Excel.XlHAlign.xlHAlignRight);
                        }

                        //追い風参考なら下の段に公認記録を出力
                        if ((int)kyougiInfRow["SYUMOKUKUBUN"] != 5 && !string.IsNullOrEmpty((string)kyougiInfRow["EXTEND1"]) && KazeConvert((string)kyougiInfRow["EXTEND1"]) > 2.0)
                        {
                            // Only SYUMOKUKUBUN 6 gets 公認 text; other wind-aided entries write an
                            // empty string on the extra line.
                            if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 6)
                            {
                                strRecordLongComentOut = KounintxtOut2((int)kyougiInfRow["KYOGINO"],
                                                                                      (int)kyougiInfRow["KYOGISYANO"],
                                                                                      (string)kyougiInfRow["EXTEND1"],
                                                                                      (int)kyougiInfRow["KIROKUKUBUN"],
                                                                                      1);
                            }
                            else
                            {
                                strRecordLongComentOut = string.Empty;
                            }
                            // The 公認 line goes one row below the comment.
                            intParamRowIndex++;
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strRecordLongComentOut, 8, false, Excel.XlHAlign.xlHAlignRight);
                        }
                    }
                    else if ((int)kyougiInfRow["SYUMOKUKUBUN"] != 5 && !string.IsNullOrEmpty((string)kyougiInfRow["EXTEND1"]) && KazeConvert((string)kyougiInfRow["EXTEND1"]) > 2.0)
                    {
                        if ((int)kyougiInfRow["SYUMOKUKUBUN"] == 6)
                        {
                            strRecordLongComentOut = KounintxtOut2((int)kyougiInfRow["KYOGINO"],
                                                                                  (int)kyougiInfRow["KYOGISYANO"],
                                                                                  (string)kyougiInfRow["EXTEND1"],
                                                                                  (int)kyougiInfRow["KIROKUKUBUN"],
                                                                                  1);
                        }
                        else
                        {
                            strRecordLongComentOut = string.Empty;
                        }
                        // Without a comment, the 公認 text goes on the affiliation line, so no extra
                        // row is taken.
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strRecordLongComentOut, 8, false, Excel.XlHAlign.xlHAlignRight);
                    }

                    // The net move is two columns, to the next pair.
                    intMergeColumIndex++;

                    //決勝記録の何行目まで記載があるかを把握
                    if (intParamRowIndex > intMaxRowIndex)
                    {
                        // Tracks the deepest row for the block frame and for the next block's
                        // start.
                        intMaxRowIndex = intParamRowIndex;
                    }

                    // Stored so the next row's block and tie tests use this entry.
                    intZennoKyogiNO = (int)kyougiInfRow["KYOGINO"];
                    intZennoJyuni = (int)kyougiInfRow["JYUNI"];
                    intZennoKumiNO = (int)kyougiInfRow["KUMINO"];
                }
                //最後の競技の罫線を引く
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 0, intMaxRowIndex, m_KijyunColumnIndex + 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                // The last block is framed and merged here, because the loop closes a block only
                // when a new one opens.
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 2, intMaxRowIndex, m_KijyunColumnIndex + 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 4, intMaxRowIndex, m_KijyunColumnIndex + 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 6, intMaxRowIndex, m_KijyunColumnIndex + 7, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 8, intMaxRowIndex, m_KijyunColumnIndex + 9, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 10, intMaxRowIndex, m_KijyunColumnIndex + 11, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 12, intMaxRowIndex, m_KijyunColumnIndex + 13, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 14, intMaxRowIndex, m_KijyunColumnIndex + 15, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex, 1);
                exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex, 2);
                exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                // The deepest row written becomes the return value.
                intParamRowIndex = intMaxRowIndex;
            }
            catch (Exception e)
            {
                // Rethrown to Execute, which disposes the workbook.
                throw e;
            }
            // The caller starts its next list one row below this.
            return intParamRowIndex;
        }

        /// <summary>
        /// 混成競技の一覧を出力
        /// </summary>
        /// <param name="exlParamExcelFile">Excelファイル管理オブジェクト(管理クラスに記録記事を出力するため)</param>
        /// <param name="intParamRowIndex">Excelの行インデックス(現在出力しているExcelの行、下記の種目名はこの種目の最初の行にセットされる)</param>
        /// <param name="intParamSeibetsuKB">種別区分(1:男子、2:女子、3:混合)</param>
        /// <returns>Excelの行インデックス(Excelの行、次に使うと思われる行のインデックスが入る）</returns>
        private int Output_KonseiList(ExcelExClass exlParamExcelFile, int intParamRowIndex, int intParamSeibetsuKB)
        {
            // Output_KonseiList writes the combined-event results for one gender code, with one
            // block per KYOGINO. Each entry shows the name and points on its first line, and the
            // affiliation with an optional comment on its second. From the third line on come the
            // marks of each sub-event, grouped by competition day. It returns the deepest row
            // written, or the input row when nothing qualifies.
            DataTable dt;
            try
            {
                if (string.IsNullOrEmpty(ValueExcelOutputSavePath))  // 全集計の場合
                {
                    // In full mode, ValueSortKind 1 reads SQL_SEL0b11 and other values read
                    // SQL_SEL0b0g. With ValueSortKind 1, Execute reaches this only through
                    // Output_List, when a gender code has no ordinary finals.
                    if (ValueSortKind == 1)
                    {
                        SQL_SEL0b11Parameters _Param = new SQL_SEL0b11Parameters();
                        _Param.TAIKAINO = ValueTAIKAINO;
                        _Param.SEIBETUNO = intParamSeibetsuKB;

                        dt = Finals.ExecuteSQL_SEL0b11(_Param).ResultSet.Tables[0];
                    }
                    else
                    {
                        SQL_SEL0b0gParameters _Param = new SQL_SEL0b0gParameters();
                        _Param.TAIKAINO = ValueTAIKAINO;
                        _Param.SEIBETUNO = intParamSeibetsuKB;

                        dt = Finals.ExecuteSQL_SEL0b0g(_Param).ResultSet.Tables[0];
                    }
                }
                else  // 選択集計の場合
                {
                    // Selective mode filters by ValueSyubetuNo through SQL_SEL0b13, the same query
                    // the four-argument overload runs with an explicit 種別.
                    SQL_SEL0b13Parameters _Param = new SQL_SEL0b13Parameters();
                    _Param.TAIKAINO = ValueTAIKAINO;
                    _Param.SEIBETUNO = intParamSeibetsuKB;
                    _Param.SYUBETUNO = ValueSyubetuNo;

                    dt = Finals.ExecuteSQL_SEL0b13(_Param).ResultSet.Tables[0];
                }

                if (dt.Rows.Count == 0)
                {
                    // An empty result leaves the row untouched, so no blank row is inserted.
                    return intParamRowIndex;
                }

                // Moves below the caller's last row; the first block's top row comes out equal to
                // this.
                intParamRowIndex++;

                int intZennoKyogiNO = -1;
                int intZennoJyuni = -1;

                // The layout state means the same as in the ordinary lists.
                int intSaveRowIndex = intParamRowIndex;      //出力させようとしているExcel行インデックスを保存していく
                int intSusumeRowIndex = 0;         //出力は、その列から見て同一順位なら１行すすめていく
                int intMergeColumIndex = -1;       //＋２する作業をする都合上、同一順位を+0列から+2列に出力することになるので行に合わせて同一順位の書く列番号を格納していく

                int intMaxRowIndex = intParamRowIndex - 1;  //今までに出力したなかでもっとも大きい行番号

                // The first entry goes to the 1位 pair.
                intMergeColumIndex = m_KijyunColumnIndex + 0;

                foreach (DataRow kyougiInfRow in dt.Rows)
                {
                    // Re-merges columns 1 and 2 of the running block on every row; the first row
                    // of a new block closes the previous one.
                    if (intZennoKyogiNO != -1)
                    {
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex, 1);
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex, 2);
                        exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                    }
                    else
                    {
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex + 1, 1);
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex + 1, 2);
                        exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                    }

                    //競技が変わったら
                    if ((int)kyougiInfRow["KYOGINO"] != intZennoKyogiNO)
                    {
                        //すでにデータが記載されていたなら、罫線を引く
                        if (intZennoKyogiNO != -1)
                        {
                            // Here only a KYOGINO change opens a block; groups do not split a
                            // combined event. This frames the previous block's eight pairs.
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 0, intMaxRowIndex, m_KijyunColumnIndex + 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 2, intMaxRowIndex, m_KijyunColumnIndex + 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 4, intMaxRowIndex, m_KijyunColumnIndex + 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 6, intMaxRowIndex, m_KijyunColumnIndex + 7, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 8, intMaxRowIndex, m_KijyunColumnIndex + 9, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 10, intMaxRowIndex, m_KijyunColumnIndex + 11, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 12, intMaxRowIndex, m_KijyunColumnIndex + 13, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 14, intMaxRowIndex, m_KijyunColumnIndex + 15, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        }
                        intMergeColumIndex = m_KijyunColumnIndex + 0;

                        intParamRowIndex = intSaveRowIndex;

                        // The next block starts after the deepest row of the previous one, below
                        // all of its day lines.
                        intSaveRowIndex = intMaxRowIndex + 1;
                        intZennoJyuni = -1;
                        intSusumeRowIndex = 0;

                        // 競技日を取得（複数日にまたがる場合は期間で表示）
                        SQL_SEL0b0iParameters _HidukeParam = new SQL_SEL0b0iParameters();
                        _HidukeParam.TAIKAINO = ValueTAIKAINO;
                        _HidukeParam.KYOGINO = (int)kyougiInfRow["KYOGINO"];

                        // SQL_SEL0b0i returns the competition days of the event.
                        DataTable dtbHiduke = Finals.ExecuteSQL_SEL0b0i(_HidukeParam).ResultSet.Tables[0];

                        string strKaisiHiduke = string.Empty;
                        string strSyuryoHiduke = string.Empty;
                        string strHidukeKeikoku = string.Empty;

                        // The first day becomes the start. Any later row with a different day
                        // overwrites the end, so the end is the last differing day in query order.
                        foreach (DataRow drHiduke in dtbHiduke.Rows)
                        {
                            if (strKaisiHiduke == string.Empty)
                            {
                                strKaisiHiduke = (string)drHiduke["HIDUKE"];
                            }
                            if ((string)drHiduke["HIDUKE"] != strKaisiHiduke)
                            {
                                strSyuryoHiduke = (string)drHiduke["HIDUKE"];
                            }
                        }

                        // A single day prints as M月d日. A span within one month prints the start
                        // and, on a second line, ～ and the end day only. A span across months
                        // gives both with their month. ConvertToDateTimeFormat yields an empty
                        // string for text that isn't yyyyMMdd, so a bad value prints as blank
                        // parts.
                        if (strSyuryoHiduke == string.Empty)
                        {
                            strHidukeKeikoku = ConvertToDateTimeFormat(strKaisiHiduke, "yyyyMMdd", "M月d日");
                        }
                        else if (ConvertToDateTimeFormat(strKaisiHiduke, "yyyyMMdd", "M月") == ConvertToDateTimeFormat(strSyuryoHiduke, "yyyyMMdd", "M月"))
                        {
                            strHidukeKeikoku = ConvertToDateTimeFormat(strKaisiHiduke, "yyyyMMdd", "M月d日") + "\r\n～" + ConvertToDateTimeFormat(strSyuryoHiduke, "yyyyMMdd", "d日");
                        }
                        else
                        {
                            strHidukeKeikoku = ConvertToDateTimeFormat(strKaisiHiduke, "yyyyMMdd", "M月d日") + "\r\n～" + ConvertToDateTimeFormat(strSyuryoHiduke, "yyyyMMdd", "M月d日");
                        }

                        exlParamExcelFile.Write4(intSaveRowIndex, 1, strHidukeKeikoku, Excel.XlHAlign.xlHAlignCenter);

                        // 種目（競技会名称 or 種目名称）
                        if (PrimaryGears.PrintSettings["Print"]["Syumoku"].Value == "1")
                        {
                            // Combined events write the event cell directly, with no group or wind
                            // suffix.
                            exlParamExcelFile.Write4(intSaveRowIndex, 2, (string)kyougiInfRow["KYOGIMEI"], Excel.XlHAlign.xlHAlignCenter);
                        }
                        else
                        {
                            // Otherwise the event name is used, following the same Syumoku print
                            // setting as the ordinary lists.
                            exlParamExcelFile.Write4(intSaveRowIndex, 2, (string)kyougiInfRow["SYUMOKUMEI"], Excel.XlHAlign.xlHAlignCenter);
                        }
                    }

                    //順位がおんなじなら１行すすめる
                    if ((int)kyougiInfRow["JYUNI"] == intZennoJyuni)
                    {
                        // A tie goes back one pair and down one row below the previous entry's
                        // last day line.
                        intMergeColumIndex -= 2;
                        intParamRowIndex++;
                        intSusumeRowIndex++;

                        // A hairline separates the stacked tied entries.
                        exlParamExcelFile.Line(intParamRowIndex - 1, intMergeColumIndex, intParamRowIndex - 1, intMergeColumIndex + 1, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B1_Hairline);
                    }
                    else
                    {
                        //順位が変わったら
                        intMergeColumIndex += (2 * intSusumeRowIndex);
                        // After a rank change, rows restart at the block top; the column has
                        // already skipped one pair per stacked tie.
                        intParamRowIndex = intSaveRowIndex;
                        intSusumeRowIndex = 0;
                    }

                    // GAKUNEN and SEINEN are cast straight to string here, so these columns must
                    // hold strings in this query.
                    exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.Write_Shimei((string)kyougiInfRow["KYOGISYAMEI"], (string)kyougiInfRow["GAKUNEN"], (string)kyougiInfRow["SEINEN"]), 11, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);

                    intMergeColumIndex++;

                    // The integer TOKUTEN total is followed by 点 in the record column.
                    exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, (int)kyougiInfRow["TOKUTEN"] + "点", 11, false, Excel.XlHAlign.xlHAlignRight);

                    intMergeColumIndex--;

                    //２行目

                    intParamRowIndex++;

                    // The second line is the affiliation, built from the personal 所属地 and the
                    // affiliation name.
                    exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.SyozokuChiSyozoku((string)kyougiInfRow["KOJINSYOZOKUTIMEI"], (string)kyougiInfRow["SYOZOKUMEI"]), 11, false, Excel.XlHAlign.xlHAlignLeft);
                    // The affiliation is fitted only when a comment will sit beside it.
                    if (!string.IsNullOrEmpty((string)kyougiInfRow["RCOMMENT"]))
                    {
                        exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                    }

                    intMergeColumIndex++;

                    //コメント付与
                    if (!string.IsNullOrEmpty((string)kyougiInfRow["RCOMMENT"]))
                    {
                        // The comment is shortened by CovRyaku and written right-aligned in the
                        // record column.
                        string strComent = m_CommentCov.CovRyaku((string)kyougiInfRow["RCOMMENT"]);

                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strComent, 11, false, Excel.XlHAlign.xlHAlignRight);
                    }
                    // Back to the name column; the day lines below span both columns of the pair.
                    intMergeColumIndex--;

                    //３行目以降　日付ごとの各種目の記録
                    intParamRowIndex++;

                    // Fetches every sub-event mark of this competitor in this combined event, in
                    // query order.
                    SQL_SEL0b0hParameters _RecordParam = new SQL_SEL0b0hParameters();
                    _RecordParam.TAIKAINO = ValueTAIKAINO;
                    _RecordParam.KYOGISYANO = (int)kyougiInfRow["KYOGISYANO"];
                    _RecordParam.KYOGINO = (int)kyougiInfRow["KYOGINO"];

                    DataTable dtbRecord = Finals.ExecuteSQL_SEL0b0h(_RecordParam).ResultSet.Tables[0];

                    string strRecordLine = string.Empty;
                    // Holds at most ten day lines. An eleventh distinct day throws
                    // IndexOutOfRangeException.
                    string[] strRecordLines = new string[10];
                    string strZenoHiduke = string.Empty;
                    int intLineIndex = -1;

                    // Each mark adds one item ending in "-", and a change of day closes the
                    // current line.
                    foreach (DataRow drRecord in dtbRecord.Rows)
                    {
                        //日付が変わったら次の行へ
                        if ((string)drRecord["HIDUKE"] != strZenoHiduke && strZenoHiduke != string.Empty)
                        {
                            // The trailing "-" is dropped when a line is closed.
                            intLineIndex++;
                            strRecordLines[intLineIndex] = strRecordLine.Substring(0, strRecordLine.Length - 1);
                            strRecordLine = string.Empty;
                        }

                        int intKirokuFlg;
                        // KIROKUFLG is parsed as the flag for ConvertDisplay; empty means 0, and
                        // non-numeric text throws FormatException.
                        if (string.IsNullOrEmpty((string)drRecord["KIROKUFLG"]))
                        {
                            intKirokuFlg = 0;
                        }
                        else
                        {
                            intKirokuFlg = System.Convert.ToInt32((string)drRecord["KIROKUFLG"]);
                        }

                        // A zero KIROKU counts as no mark. The shortened comment is shown instead,
                        // or three spaces as a placeholder so the dashes stay in place.
                        if ((decimal)drRecord["KIROKU"] != decimal.Zero)
                        {
                            strRecordLine += m_RecordingUnits.ConvertDisplay((int)drRecord["KIROKUKUBUN"], (decimal)drRecord["KIROKU"], (int)drRecord["SYUMOKUKUBUN"], intKirokuFlg);
                        }
                        else if (!string.IsNullOrEmpty((string)drRecord["RCOMMENT"]))
                        {
                            strRecordLine += m_CommentCov.CovRyaku((string)drRecord["RCOMMENT"]);
                        }
                        else
                        {
                            strRecordLine += "   ";
                        }

                        // The wind goes in parentheses directly after its item.
                        if (!string.IsNullOrEmpty((string)drRecord["KAZE"]))
                        {
                            strRecordLine = strRecordLine + "(" + (string)drRecord["KAZE"] + ")";
                        }

                        strRecordLine += "-";
                        strZenoHiduke = (string)drRecord["HIDUKE"];
                    }

                    // Worked example: marks A and B on the first day and C on the second give
                    // lines[0] = "A-B" when C arrives, then "C-". After the loop intLineIndex is
                    // 0, so the else branch stores "C" in lines[1] and writes two rows. With a
                    // single day, intLineIndex stays -1 and one row is written.
                    if (intLineIndex == -1)
                    {
                        // There must be at least one mark row. An empty result leaves
                        // strRecordLine empty, and Substring with a length of −1 throws
                        // ArgumentOutOfRangeException.
                        strRecordLines[0] = strRecordLine.Substring(0, strRecordLine.Length - 1);
                        // Each day line spans both columns of the pair: MergeCellsTextFit gets an
                        // empty text, and the line is written afterwards at size 9.
                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intMergeColumIndex, intParamRowIndex, intMergeColumIndex + 1, "");
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strRecordLines[0], 9, false, Excel.XlHAlign.xlHAlignLeft);
                    }
                    else
                    {
                        intLineIndex++;
                        strRecordLines[intLineIndex] = strRecordLine.Substring(0, strRecordLine.Length - 1);
                        for (int i = 0; i <= intLineIndex; i++)
                        {
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intMergeColumIndex, intParamRowIndex, intMergeColumIndex + 1, "");
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strRecordLines[i], 9, false, Excel.XlHAlign.xlHAlignLeft);
                            intParamRowIndex++;
                        }
                        // Leaves intParamRowIndex on the last day line.
                        intParamRowIndex--;
                    }

                    // Two columns to the right of the name column is the next pair.
                    intMergeColumIndex += 2;

                    //何行目まで記載があるかを把握
                    if (intParamRowIndex > intMaxRowIndex)
                    {
                        // The deepest row now includes this entry's day lines.
                        intMaxRowIndex = intParamRowIndex;
                    }

                    // Stored so the next row's block and tie tests compare against this entry.
                    intZennoKyogiNO = (int)kyougiInfRow["KYOGINO"];
                    intZennoJyuni = (int)kyougiInfRow["JYUNI"];
                }

                // After the loop, the last block is merged and framed here, because the loop
                // closes a block only when the next one opens.
                exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex, 1);
                exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex, 2);
                exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 0, intMaxRowIndex, m_KijyunColumnIndex + 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 2, intMaxRowIndex, m_KijyunColumnIndex + 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 4, intMaxRowIndex, m_KijyunColumnIndex + 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 6, intMaxRowIndex, m_KijyunColumnIndex + 7, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 8, intMaxRowIndex, m_KijyunColumnIndex + 9, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 10, intMaxRowIndex, m_KijyunColumnIndex + 11, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 12, intMaxRowIndex, m_KijyunColumnIndex + 13, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 14, intMaxRowIndex, m_KijyunColumnIndex + 15, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                // Returns the deepest row written.
                intParamRowIndex = intMaxRowIndex;
            }
            catch (Exception e)
            {
                // Rethrown to Execute, which disposes the workbook.
                throw e;
            }
            return intParamRowIndex;
        }

        /// <summary>
        /// 種別を指定して混成競技の一覧を出力
        /// </summary>
        /// <param name="exlParamExcelFile">Excelファイル管理オブジェクト(管理クラスに記録記事を出力するため)</param>
        /// <param name="intParamRowIndex">Excelの行インデックス(現在出力しているExcelの行、下記の種目名はこの種目の最初の行にセットされる)</param>
        /// <param name="intParamSeibetsuKB">種別区分(1:男子、2:女子、3:混合)</param>
        /// <param name="intParamShubetsuKB">種別番号</param>
        /// <returns>Excelの行インデックス(Excelの行、次に使うと思われる行のインデックスが入る）</returns>
        private int Output_KonseiList(ExcelExClass exlParamExcelFile, int intParamRowIndex, int intParamSeibetsuKB, int intParamShubetsuKB)
        {
            // This overload has the same layout as the three-argument one but always queries
            // SQL_SEL0b13 with the given SYUBETUNO. Output_List calls it once for each 種別 returned
            // for a print number.
            try
            {
                DataTable dt;

                SQL_SEL0b13Parameters _Param = new SQL_SEL0b13Parameters();
                _Param.TAIKAINO = ValueTAIKAINO;
                _Param.SEIBETUNO = intParamSeibetsuKB;
                _Param.SYUBETUNO = intParamShubetsuKB;

                dt = Finals.ExecuteSQL_SEL0b13(_Param).ResultSet.Tables[0];
                // An empty result keeps the row, so Output_List's row bookkeeping doesn't move.
                if (dt.Rows.Count == 0)
                {
                    return intParamRowIndex;
                }

                // Starts one row below the caller's last row.
                intParamRowIndex++;

                int intZennoKyogiNO = -1;
                int intZennoJyuni = -1;

                int intSaveRowIndex = intParamRowIndex;      //出力させようとしているExcel行インデックスを保存していく
                int intSusumeRowIndex = 0;         //出力は、その列から見て同一順位なら１行すすめていく
                int intMergeColumIndex = -1;       //＋２する作業をする都合上、同一順位を+0列から+2列に出力することになるので行に合わせて同一順位の書く列番号を格納していく

                int intMaxRowIndex = intParamRowIndex - 1;  //今までに出力したなかでもっとも大きい行番号

                // The first entry goes to the 1位 pair.
                intMergeColumIndex = m_KijyunColumnIndex + 0;

                foreach (DataRow kyougiInfRow in dt.Rows)
                {
                    // Columns 1 and 2 are re-merged for the running block on every row.
                    if (intZennoKyogiNO != -1)
                    {
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex, 1);
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex, 2);
                        exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                    }
                    else
                    {
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex + 1, 1);
                        exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex + 1, 2);
                        exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                    }

                    //競技が変わったら
                    if ((int)kyougiInfRow["KYOGINO"] != intZennoKyogiNO)
                    {
                        //すでにデータが記載されていたなら、罫線を引く
                        if (intZennoKyogiNO != -1)
                        {
                            // Only a KYOGINO change opens a block; this frames the finished one.
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 0, intMaxRowIndex, m_KijyunColumnIndex + 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 2, intMaxRowIndex, m_KijyunColumnIndex + 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 4, intMaxRowIndex, m_KijyunColumnIndex + 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 6, intMaxRowIndex, m_KijyunColumnIndex + 7, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 8, intMaxRowIndex, m_KijyunColumnIndex + 9, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 10, intMaxRowIndex, m_KijyunColumnIndex + 11, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 12, intMaxRowIndex, m_KijyunColumnIndex + 13, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                            exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 14, intMaxRowIndex, m_KijyunColumnIndex + 15, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        }
                        intMergeColumIndex = m_KijyunColumnIndex + 0;

                        intParamRowIndex = intSaveRowIndex;

                        // The next block starts below everything written so far.
                        intSaveRowIndex = intMaxRowIndex + 1;
                        intZennoJyuni = -1;
                        intSusumeRowIndex = 0;

                        // 競技日を取得（複数日にまたがる場合は期間で表示）
                        SQL_SEL0b0iParameters _HidukeParam = new SQL_SEL0b0iParameters();
                        _HidukeParam.TAIKAINO = ValueTAIKAINO;
                        _HidukeParam.KYOGINO = (int)kyougiInfRow["KYOGINO"];

                        // The competition days of the event give the date cell's single day or
                        // span.
                        DataTable dtbHiduke = Finals.ExecuteSQL_SEL0b0i(_HidukeParam).ResultSet.Tables[0];

                        string strKaisiHiduke = string.Empty;
                        string strSyuryoHiduke = string.Empty;
                        string strHidukeKeikoku = string.Empty;

                        // The first day is the start, and the last differing day in query order is
                        // the end.
                        foreach (DataRow drHiduke in dtbHiduke.Rows)
                        {
                            if (strKaisiHiduke == string.Empty)
                            {
                                strKaisiHiduke = (string)drHiduke["HIDUKE"];
                            }
                            if ((string)drHiduke["HIDUKE"] != strKaisiHiduke)
                            {
                                strSyuryoHiduke = (string)drHiduke["HIDUKE"];
                            }
                        }

                        // One day, a span within one month with only the end day repeated, or a
                        // span across months with both months.
                        if (strSyuryoHiduke == string.Empty)
                        {
                            strHidukeKeikoku = ConvertToDateTimeFormat(strKaisiHiduke, "yyyyMMdd", "M月d日");
                        }
                        else if (ConvertToDateTimeFormat(strKaisiHiduke, "yyyyMMdd", "M月") == ConvertToDateTimeFormat(strSyuryoHiduke, "yyyyMMdd", "M月"))
                        {
                            strHidukeKeikoku = ConvertToDateTimeFormat(strKaisiHiduke, "yyyyMMdd", "M月d日") + "\r\n～" + ConvertToDateTimeFormat(strSyuryoHiduke, "yyyyMMdd", "d日");
                        }
                        else
                        {
                            strHidukeKeikoku = ConvertToDateTimeFormat(strKaisiHiduke, "yyyyMMdd", "M月d日") + "\r\n～" + ConvertToDateTimeFormat(strSyuryoHiduke, "yyyyMMdd", "M月d日");
                        }

                        exlParamExcelFile.Write4(intSaveRowIndex, 1, strHidukeKeikoku, Excel.XlHAlign.xlHAlignCenter);

                        // 種目（競技会名称 or 種目名称）
                        if (PrimaryGears.PrintSettings["Print"]["Syumoku"].Value == "1")
                        {
                            // The event cell is written directly, with no group or wind suffix.
                            exlParamExcelFile.Write4(intSaveRowIndex, 2, (string)kyougiInfRow["KYOGIMEI"], Excel.XlHAlign.xlHAlignCenter);
                        }
                        else
                        {
                            exlParamExcelFile.Write4(intSaveRowIndex, 2, (string)kyougiInfRow["SYUMOKUMEI"], Excel.XlHAlign.xlHAlignCenter);
                        }
                    }

                    //順位がおんなじなら１行すすめる
                    if ((int)kyougiInfRow["JYUNI"] == intZennoJyuni)
                    {
                        // A tied entry stacks one row below the previous one in the same pair.
                        intMergeColumIndex -= 2;
                        intParamRowIndex++;
                        intSusumeRowIndex++;

                        exlParamExcelFile.Line(intParamRowIndex - 1, intMergeColumIndex, intParamRowIndex - 1, intMergeColumIndex + 1, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B1_Hairline);
                    }
                    else
                    {
                        //順位が変わったら
                        intMergeColumIndex += (2 * intSusumeRowIndex);
                        // After a rank change, rows restart at the block top; the tie skip is
                        // already in the column.
                        intParamRowIndex = intSaveRowIndex;
                        intSusumeRowIndex = 0;
                    }


                    // The name line; GAKUNEN and SEINEN must be strings in this query because they
                    // are cast directly.
                    exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.Write_Shimei((string)kyougiInfRow["KYOGISYAMEI"], (string)kyougiInfRow["GAKUNEN"], (string)kyougiInfRow["SEINEN"]), 11, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);

                    intMergeColumIndex++;

                    // Total points in the record column.
                    exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, (int)kyougiInfRow["TOKUTEN"] + "点", 11, false, Excel.XlHAlign.xlHAlignRight);

                    intMergeColumIndex--;

                    //２行目

                    intParamRowIndex++;

                    // The affiliation line.
                    exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, m_IniCov.SyozokuChiSyozoku((string)kyougiInfRow["KOJINSYOZOKUTIMEI"], (string)kyougiInfRow["SYOZOKUMEI"]), 11, false, Excel.XlHAlign.xlHAlignLeft);

                    if (!string.IsNullOrEmpty((string)kyougiInfRow["RCOMMENT"]))
                    {
                        exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                    }
                    intMergeColumIndex++;

                    //コメント付与
                    if (!string.IsNullOrEmpty((string)kyougiInfRow["RCOMMENT"]))
                    {
                        // The shortened comment sits beside the affiliation.
                        string strComent = m_CommentCov.CovRyaku((string)kyougiInfRow["RCOMMENT"]);

                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strComent, 11, false, Excel.XlHAlign.xlHAlignRight);
                    }
                    intMergeColumIndex--;

                    //３行目以降　日付ごとの各種目の記録
                    intParamRowIndex++;

                    // Sub-event marks for this competitor and event.
                    SQL_SEL0b0hParameters _RecordParam = new SQL_SEL0b0hParameters();
                    _RecordParam.TAIKAINO = ValueTAIKAINO;
                    _RecordParam.KYOGISYANO = (int)kyougiInfRow["KYOGISYANO"];
                    _RecordParam.KYOGINO = (int)kyougiInfRow["KYOGINO"];

                    DataTable dtbRecord = Finals.ExecuteSQL_SEL0b0h(_RecordParam).ResultSet.Tables[0];

                    string strRecordLine = string.Empty;
                    // At most ten day lines fit.
                    string[] strRecordLines = new string[10];
                    string strZenoHiduke = string.Empty;
                    int intLineIndex = -1;

                    foreach (DataRow drRecord in dtbRecord.Rows)
                    {
                        //日付が変わったら次の行へ
                        if ((string)drRecord["HIDUKE"] != strZenoHiduke && strZenoHiduke != string.Empty)
                        {
                            // Closes the previous day's line without its trailing dash.
                            intLineIndex++;
                            strRecordLines[intLineIndex] = strRecordLine.Substring(0, strRecordLine.Length - 1);
                            strRecordLine = string.Empty;
                        }

                        int intKirokuFlg;
                        if (string.IsNullOrEmpty((string)drRecord["KIROKUFLG"]))
                        {
                            intKirokuFlg = 0;
                        }
                        else
                        {
                            // The flag for ConvertDisplay; empty KIROKUFLG counts as 0.
                            intKirokuFlg = System.Convert.ToInt32((string)drRecord["KIROKUFLG"]);
                        }

                        // A zero mark is replaced by the shortened comment, or by three spaces.
                        if ((decimal)drRecord["KIROKU"] != decimal.Zero)
                        {
                            strRecordLine += m_RecordingUnits.ConvertDisplay((int)drRecord["KIROKUKUBUN"], (decimal)drRecord["KIROKU"], (int)drRecord["SYUMOKUKUBUN"], intKirokuFlg);
                        }
                        else if (!string.IsNullOrEmpty((string)drRecord["RCOMMENT"]))
                        {
                            strRecordLine += m_CommentCov.CovRyaku((string)drRecord["RCOMMENT"]);
                        }
                        else
                        {
                            strRecordLine += "   ";
                        }

                        // The wind is added in parentheses after the item.
                        if (!string.IsNullOrEmpty((string)drRecord["KAZE"]))
                        {
                            strRecordLine = strRecordLine + "(" + (string)drRecord["KAZE"] + ")";
                        }

                        strRecordLine += "-";
                        strZenoHiduke = (string)drRecord["HIDUKE"];
                    }

                    if (intLineIndex == -1)
                    {
                        // A single day of marks; at least one mark row is needed for this
                        // Substring.
                        strRecordLines[0] = strRecordLine.Substring(0, strRecordLine.Length - 1);
                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intMergeColumIndex, intParamRowIndex, intMergeColumIndex + 1, "");
                        exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strRecordLines[0], 9, false, Excel.XlHAlign.xlHAlignLeft);
                    }
                    else
                    {
                        // Stores the last open line, then writes each stored line on its own row.
                        intLineIndex++;
                        strRecordLines[intLineIndex] = strRecordLine.Substring(0, strRecordLine.Length - 1);
                        for (int i = 0; i <= intLineIndex; i++)
                        {
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intMergeColumIndex, intParamRowIndex, intMergeColumIndex + 1, "");
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strRecordLines[i], 9, false, Excel.XlHAlign.xlHAlignLeft);
                            intParamRowIndex++;
                        }
                        // Ends on the last day line.
                        intParamRowIndex--;
                    }

                    // Moves to the next pair.
                    intMergeColumIndex += 2;

                    //何行目まで記載があるかを把握
                    if (intParamRowIndex > intMaxRowIndex)
                    {
                        // Deepest row so far.
                        intMaxRowIndex = intParamRowIndex;
                    }

                    // Stored for the next row's block and tie tests.
                    intZennoKyogiNO = (int)kyougiInfRow["KYOGINO"];
                    intZennoJyuni = (int)kyougiInfRow["JYUNI"];

                }

                // Merge and frame for the last block.
                exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intMaxRowIndex, 1);
                exlParamExcelFile.MergeCells(intSaveRowIndex, 2, intMaxRowIndex, 2);
                exlParamExcelFile.Line(intSaveRowIndex, 1, intMaxRowIndex, 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, 2, intMaxRowIndex, 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 0, intMaxRowIndex, m_KijyunColumnIndex + 1, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 2, intMaxRowIndex, m_KijyunColumnIndex + 3, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 4, intMaxRowIndex, m_KijyunColumnIndex + 5, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 6, intMaxRowIndex, m_KijyunColumnIndex + 7, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 8, intMaxRowIndex, m_KijyunColumnIndex + 9, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 10, intMaxRowIndex, m_KijyunColumnIndex + 11, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 12, intMaxRowIndex, m_KijyunColumnIndex + 13, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                exlParamExcelFile.Line(intSaveRowIndex, m_KijyunColumnIndex + 14, intMaxRowIndex, m_KijyunColumnIndex + 15, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                // Returns the deepest row, which Output_List uses as the start of the next block.
                intParamRowIndex = intMaxRowIndex;
            }
            catch (Exception e)
            {
                // Rethrown to the caller.
                throw e;
            }
            return intParamRowIndex;
        }

        //対抗の得点Output
        /// <summary>
        /// 対抗の得点を出力
        /// </summary>
        /// <param name="exlParamExcelFile">Excelファイル管理オブジェクト(管理クラスに記録記事を出力するため)</param>
        /// <param name="intParamRowIndex">Excelの行インデックス(現在出力しているExcelの行、下記の種目名はこの種目の最初の行にセットされる)</param>
        /// <param name="intParamSeibetsuKB">種別区分(1:男子、2:女子、3:混合)</param>
        /// <returns>Excelの行インデックス(Excelの行、次に使うと思われる行のインデックスが入る）</returns>
        private int Output_TaikosenList(ExcelExClass exlParamExcelFile, int intParamRowIndex, int intParamSeibetsuKB)
        {
            // Output_TaikosenList writes one row per team competition (対抗戦) that fits the gender
            // code and the mode. Each row has the competition's title in column 2 and the teams in
            // rank order across the eight pairs, team name on the left and points on the right.
            // Tied teams are joined by "/" in one pair. After the rows, column 1 gets a merged
            // 対抗得点 label and every pair on every row is framed. It returns the last row written,
            // or the input row when nothing qualifies.
            try
            {
                SQL_SEL0b0fParameters _para = new SQL_SEL0b0fParameters();
                _para.TAIKAINO = ValueTAIKAINO;
                // SQL_SEL0b0f returns every team-ranking row of the tournament; gender and 種別 are
                // filtered per competition below.
                DataTable dtb対抗戦情報 = Finals.ExecuteSQL_SEL0b0f(_para).ResultSet.Tables[0];

                if (dtb対抗戦情報.Rows.Count == 0)
                {
                    // With no team data the row is unchanged, which Execute's empty-sheet test
                    // depends on.
                    return intParamRowIndex;
                }

                int intZennoTaikosenNO = -1;
                int intZennotaikosenJyuni = -1;
                // Reset to the 1位 column whenever a competition opens.
                int intMergeColumIndex = 3;
                string strZenoSyozoku = string.Empty;
                int intSusumeRowIndex = 0;

                // The first competition row; the label merge and the frames at the end start here.
                int intSaveRowIndex = intParamRowIndex + 1;
                // Holds the last competition found out of scope, so its remaining rows are passed
                // over without running the check again. If rows of that competition are not
                // contiguous, a later run of them is checked again.
                int intSkipTaikosenNO = -1;  //出力対象外の対抗戦番号

                //対抗得点出力判定
                bool konsei_Print = false;

                foreach (DataRow Tyoosei in dtb対抗戦情報.Rows)
                {
                    // Rows of a skipped competition do nothing at all.
                    if ((int)Tyoosei["TAIKOSENNO"] != intSkipTaikosenNO)
                    {
                        // On the first row of a competition, check its scope and then open a new
                        // sheet row for it.
                        if ((int)Tyoosei["TAIKOSENNO"] != intZennoTaikosenNO)
                        {
                            SQL_SEL0b14Parameters _ex = new SQL_SEL0b14Parameters();
                            _ex.TAIKAINO = ValueTAIKAINO;
                            _ex.TAIKOSENNO = (int)Tyoosei["TAIKOSENNO"];

                            // The events that count toward this competition, used by
                            // CheckSyubetuAndSeibetuNo.
                            DataTable dtb対象競技数 = Finals.ExecuteSQL_SEL0b14(_ex).ResultSet.Tables[0];

                            // 競技会の種別と性別をチェック
                            if (CheckSyubetuAndSeibetuNo(dtb対象競技数, intParamSeibetsuKB))
                            {
                                //対象外の対抗戦は読み飛ばす
                                intSkipTaikosenNO = (int)Tyoosei["TAIKOSENNO"];
                                // This competition is left out, and intZennoTaikosenNO keeps its
                                // previous value.
                                continue;
                            }

                            //出力対象が見つかった時点でフラグＯＮ
                            konsei_Print = true;

                            intZennoTaikosenNO = (int)Tyoosei["TAIKOSENNO"];
                            // Each competition takes exactly one row, directly after the previous
                            // one.
                            intParamRowIndex++;
                            intSusumeRowIndex = 0;
                            // -1 means the first team of a competition is never treated as a tie.
                            intZennotaikosenJyuni = -1;
                            intMergeColumIndex = m_KijyunColumnIndex + 0;

                            // The title goes in column 2, with borders on columns 1–2. Column 1 is
                            // merged across all competition rows at the end.
                            exlParamExcelFile.Write4(intParamRowIndex, 2, (string)Tyoosei["SYUKEIMEI"], Excel.XlHAlign.xlHAlignCenter);
                            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 2, ExcelBaseClass.MyLinePosition.All, ExcelBaseClass.MyLineBold.B2_Thin);
                        }

                        //同順位なら所属を連結
                        if ((int)Tyoosei["Jyuni"] == intZennotaikosenJyuni)
                        {
                            // A tied team's name is appended to the previous text and written back
                            // into the same pair. Example: ranks 1, 1, 3 for teams A, B, C. A goes
                            // to column 3; B moves back to 3 and rewrites it as "A/B"; C then gets
                            // 5 + 2 × 1 = 7, the 3位 pair.
                            strZenoSyozoku = strZenoSyozoku + "/" + (string)Tyoosei["SYOZOKU"];
                            intMergeColumIndex -= 2;
                            intSusumeRowIndex++;
                        }
                        else
                        {
                            // On a new rank, the column skips one pair per stacked tie and the
                            // team text starts fresh.
                            intZennotaikosenJyuni = (int)Tyoosei["Jyuni"];
                            intMergeColumIndex += 2 * intSusumeRowIndex;
                            strZenoSyozoku = (string)Tyoosei["SYOZOKU"];
                            intSusumeRowIndex = 0;
                        }

                        // Zero points leaves both cells empty. The pair is still framed and the
                        // column still advances, so that rank slot stays blank.
                        if ((decimal)Tyoosei["TOKUTEN"] != 0)
                        {

                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, strZenoSyozoku, 11, false, Excel.XlHAlign.xlHAlignLeft);
                            exlParamExcelFile.TextFit(intParamRowIndex, intMergeColumIndex);
                        }

                        // Moves to the points column of the pair.
                        intMergeColumIndex++;

                        //得点を記載
                        if ((decimal)Tyoosei["TOKUTEN"] != 0)
                        {
                            // DecimalToStriing cuts the points to at most two decimals and drops
                            // trailing zeros.
                            exlParamExcelFile.Write(intParamRowIndex, intMergeColumIndex, DecimalToStriing((decimal)Tyoosei["TOKUTEN"]) + "点", 11, false, Excel.XlHAlign.xlHAlignRight);
                        }

                        // Frames the pair just handled, from name column to points column.
                        exlParamExcelFile.Line(intParamRowIndex, intMergeColumIndex - 1, intParamRowIndex, intMergeColumIndex, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);

                        // The net move is two columns per team, to the next pair.
                        intMergeColumIndex++;
                    }
                }

                // Only when at least one competition was printed. Otherwise nothing is written and
                // the row stays unchanged.
                if (konsei_Print == true)
                {
                    // Column 1 is merged from the first to the last competition row and labelled.
                    exlParamExcelFile.MergeCells(intSaveRowIndex, 1, intParamRowIndex, 1);
                    exlParamExcelFile.Write4(intSaveRowIndex, 1, "対抗得点", Excel.XlHAlign.xlHAlignCenter);

                    while (intSaveRowIndex <= intParamRowIndex)
                    {
                        for (int I = 0; I < 8; I++)
                        {
                            exlParamExcelFile.Line(intSaveRowIndex, 3 + 2 * I, intSaveRowIndex, 4 + 2 * I, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
                        }
                        intSaveRowIndex++;
                    }
                }

                // The row of the last printed competition.
                return intParamRowIndex;
            }
            catch (Exception e)
            {
                // Rethrown to the caller.
                throw e;
            }
        }

        /// <summary>
        /// 対象競技の性別と種別をチェックする
        /// </summary>
        /// <param name="dtbParamTargetKyougiInf">競技会情報を保持するデータテーブル</param>
        /// <param name="intParamSeibetsuKB">出力する性別</param>
        /// <returns>出力対象外ならTrueを返します。</returns>
        private bool CheckSyubetuAndSeibetuNo(DataTable dtbParamTargetKyougiInf, int intParamSeibetsuKB)
        {
            // CheckSyubetuAndSeibetuNo returns true when the competition should be left out. It
            // looks up each event of the competition with SQL_SEL0b15 and tests every returned
            // row. The 種別 is tested only in selective mode with a non-negative ValueSortKind, and
            // the gender is always tested. For codes 1 and 2 a single mismatching row is enough;
            // for code 3 both genders must appear.
            bool isRet = false;

            // These flags matter only for gender code 3 and record whether rows of SEIBETUNO 1 and
            // 2 were seen.
            bool boolDansi = false;
            bool boolJyosi = false;

            foreach (DataRow drKyogi in dtbParamTargetKyougiInf.Rows)
            {
                SQL_SEL0b15Parameters _param = new SQL_SEL0b15Parameters();
                _param.TAIKAINO = ValueTAIKAINO;
                // Convert.ToInt32 accepts the boxed value whatever its numeric type.
                _param.KYOGINO = System.Convert.ToInt32(drKyogi["KYOGINO"]);

                DataTable dtbKyougiInfo = Finals.ExecuteSQL_SEL0b15(_param).ResultSet.Tables[0];

                foreach (DataRow drKyoguInfo in dtbKyougiInfo.Rows)
                {
                    // The 種別 filter applies only in selective mode with a non-negative sort. Full
                    // mode and negative-sort selective mode accept any 種別.
                    if (string.IsNullOrEmpty(ValueExcelOutputSavePath) == false
                    && 0 <= ValueSortKind)
                    {
                        if (ValueSyubetuNo != System.Convert.ToInt32(drKyoguInfo["SYUBETUNO"]))
                        {
                            //対象外の種別を発見
                            isRet = true;
                            // Leaves the inner loop; the outer loop stops when it sees isRet.
                            break;
                        }
                    }

                    //性別チェック
                    if (intParamSeibetsuKB < 3)
                    {
                        // For gender code 1 or 2, any event row with a different SEIBETUNO,
                        // including 3, excludes the competition.
                        if (intParamSeibetsuKB == 1)
                        {
                            //男子ターゲットで他の性別の種目を発見
                            if (intParamSeibetsuKB != System.Convert.ToInt32(drKyoguInfo["SEIBETUNO"]))
                            {
                                isRet = true;
                                break;
                            }
                        }
                        else if (intParamSeibetsuKB == 2)
                        {
                            if (intParamSeibetsuKB != System.Convert.ToInt32(drKyoguInfo["SEIBETUNO"]))
                            {
                                //女子ターゲットで他の性別の種目を発見
                                isRet = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        //混合はどちらも発見できなければならない
                        if (1 == System.Convert.ToInt32(drKyoguInfo["SEIBETUNO"]))
                        {
                            // For code 3, rows aren't rejected one by one; only whether SEIBETUNO
                            // 1 and 2 each occur is recorded.
                            boolDansi = true;
                        }
                        if (2 == System.Convert.ToInt32(drKyoguInfo["SEIBETUNO"]))
                        {
                            boolJyosi = true;
                        }
                    }

                }
                // One excluded event is enough, so the remaining events aren't queried.
                if (isRet)
                {
                    //他種別もしくは他性別を発見すればここで帰る
                    break;
                }
            }

            //混合の場合特殊処理
            if (intParamSeibetsuKB == 3)
            {
                // For code 3 this block replaces any earlier result: the competition is kept only
                // if rows of both 1 and 2 were seen before the loops ended. Example: events with
                // SEIBETUNO 1 and 2 give false, so the competition prints; events with only 1 give
                // true.
                if (boolDansi && boolJyosi != false)
                {
                    //男子、女子の両方該当ならＯＫ
                    isRet = false;
                }
                else
                {
                    //そうでないなら非該当
                    isRet = true;
                }
            }


            // true means the caller skips every row of this competition.
            return isRet;
        }

        /// <summary>
        /// 追い風参考記録の競技者について公認記録の表記を作成します。
        /// </summary>
        /// <returns>公認記録の表記を返します。</returns>
        private string KounintxtOut2(int KyogiNo, int KyogisyaNo, string Kaze, int Kirokukubun, int Syumokukubun)
        {
            // KounintxtOut2 finds the best legal-wind mark of a competitor in an event, where best
            // means the largest KIROKU and legal means wind of 2.0 or less. It formats the result
            // as 公認 + mark + (wind), or 公認記録なし when no such mark exists.
            try
            {
                SQL_SEL0b0kParameters _param = new SQL_SEL0b0kParameters();
                _param.TAIKAINO = ValueTAIKAINO;
                _param.KYOGINO = KyogiNo;
                _param.KYOGISYANO = KyogisyaNo;

                // All marks of the competitor in the event, from SQL_SEL0b0k.
                DataTable dtbTargetRecord = Finals.ExecuteSQL_SEL0b0k(_param).ResultSet.Tables[0];
                string strReNaiyou = string.Empty;
                decimal reTmpRekorde = new decimal(0);
                string strReTmpKaze = string.Empty;
                for (int i = 0; i < dtbTargetRecord.Rows.Count; i++)
                {
                    // KazeConvert turns the wind text into a number. Wind of 2.0 or less, negative
                    // values included, counts as legal.
                    if (KazeConvert((string)dtbTargetRecord.Rows[i]["EXTEND1"]) <= 2.0)
                    {
                        //もし公認記録なら
                        if (reTmpRekorde == Decimal.Zero || (decimal)dtbTargetRecord.Rows[i]["KIROKU"] > reTmpRekorde)
                        {
                            // Zero doubles as "nothing kept yet", so a KIROKU of 0 is never kept
                            // as the best.
                            reTmpRekorde = (decimal)dtbTargetRecord.Rows[i]["KIROKU"];
                            strReTmpKaze = (string)dtbTargetRecord.Rows[i]["EXTEND1"];
                        }
                        else if ((decimal)dtbTargetRecord.Rows[i]["KIROKU"] == reTmpRekorde)
                        {
                            // On an equal mark, the JumpOfLength setting decides. For any value
                            // other than 1 the smaller wind replaces the kept one; with 1 the
                            // first one found stays.
                            int intJumpOfLength = System.Convert.ToInt32(MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["RecordJudgment"]["JumpOfLength"].Value);

                            if (intJumpOfLength != 1)
                            {

                                // Example: rows 7.50 (wind 2.5), 7.40 (1.8) and 7.40 (0.9). The
                                // first is skipped, the second kept, and the third replaces the
                                // wind, giving 7.40 with 0.9.
                                if (KazeConvert((string)dtbTargetRecord.Rows[i]["EXTEND1"]) < KazeConvert(strReTmpKaze))
                                {
                                    strReTmpKaze = (string)dtbTargetRecord.Rows[i]["EXTEND1"];
                                }
                            }

                        }
                    }

                }

                // No legal mark was found, including the case where the query returned no rows.
                if (reTmpRekorde == Decimal.Zero)
                {
                    //公認の記録がない
                    strReNaiyou = "公認記録なし";
                }
                else
                {
                    // Formatted with flag 0 so ConvertDisplay adds no flag mark; strReTmpKaze is
                    // appended as the raw wind text.
                    strReNaiyou = "公認" + m_RecordingUnits.ConvertDisplay(Kirokukubun, reTmpRekorde, Syumokukubun, 0) + "(" + strReTmpKaze + ")";
                }

                return strReNaiyou;
            }
            catch (Exception e)
            {
                // Rethrown to the list writer.
                throw e;
            }
        }

        #endregion

        #endregion


        #region ユーティリティー群
        /// <summary>
        /// 日にちをフォーマットして取得する
        /// </summary>
        /// <param name="target">日付</param>
        /// <param name="fromFormat">日付の現在の形式</param>
        /// <param name="toFormat">日付の変換先の形式</param>
        /// <returns>変換後の日付文字列</returns>
        private string ConvertToDateTimeFormat(string target, string fromFormat, string toFormat)
        {
            // Parses with TryParseExact using the current culture (null provider) and no styles,
            // so the text must match fromFormat exactly. Any failure, null included, returns an
            // empty string instead of throwing. Example: yyyyMMdd text with month 05 and day 03,
            // converted to "M月d日", gives 5月3日.
            DateTime stringToDate;
            // TryParseExact returns false on bad input instead of throwing, which is why the
            // method can return an empty string.
            if (DateTime.TryParseExact(target, fromFormat, null, DateTimeStyles.None, out stringToDate))
                return stringToDate.ToString(toFormat);
            else
                return string.Empty;
        }
        /// <summary>
        /// 風速をダブル値に直す
        /// </summary>
        /// <param name="Kazedata"></param>
        /// <returns></returns>
        private double KazeConvert(string Kazedata)
        {
            // An empty or null wind counts as 0.0, which never passes the list writers' > 2.0
            // tests.
            if (string.IsNullOrEmpty(Kazedata))
            {
                return 0.0;
            }

            // This checks the second character for "+". A one-character string has no second character.
            string Tmp_kazetx = Kazedata.Length > 1 ? Kazedata.Substring(1, 1) : string.Empty;

            double returnTx;
            // When the second character is "+", the first two characters are dropped and the rest
            // is parsed.
            if (Tmp_kazetx == "+")
            {
                string Tmp_kazetx2 = Kazedata.Substring(2);

                returnTx = System.Convert.ToDouble(Tmp_kazetx2);
            }
            else
            {
                returnTx = System.Convert.ToDouble(Kazedata);
            }

            return returnTx;
        }

        /// <summary>
        /// DecimalをStringにする
        /// </summary>
        /// <param name="Tokuten">対象のDecimal</param>
        /// <returns>Stringになったデータ</returns>
        private string DecimalToStriing(decimal Tokuten)
        {
            // DecimalToStriing formats a points total for the team list. It cuts the value to two
            // decimals, drops trailing zeros, and returns an empty string for zero.
            try
            {
                // The two values built here, one negative and one positive, are mapped to zero, so
                // they come back as an empty string.
                if (Tokuten == new decimal(99999999, 99999999, 99999999, true, 0) || Tokuten == new decimal(99999999, 99999999, 99999999, false, 0))
                {
                    Tokuten = 0;
                }

                // Multiplying, flooring and dividing cuts the value to two decimals: 12.349 →
                // 1234.9 → 1234 → 12.34. decimal.Floor rounds toward negative infinity, so −1.234
                // becomes −1.24.
                Tokuten = Tokuten * new decimal(100);
                Tokuten = decimal.Floor(Tokuten);
                Tokuten = Tokuten / new decimal(100);


                // A positive total under 0.01 also floors to zero and prints nothing.
                if (Tokuten == new decimal(0))
                {
                    return string.Empty;
                }

                // The format always gives exactly two decimals at this point.
                string strTokuten = Tokuten.ToString("0.00");

                if (strTokuten.EndsWith("0"))
                {
                    // Removes one trailing zero: "12.50" becomes "12.5".
                    strTokuten = strTokuten.Substring(0, strTokuten.Length - 1);

                    if (strTokuten.EndsWith("0"))
                    {
                        // When the remaining last digit is also zero, it is removed together with
                        // the separator: "12.00" → "12.0" → "12".
                        strTokuten = strTokuten.Substring(0, strTokuten.Length - 2);
                    }
                }

                if (strTokuten == "0")
                {
                    strTokuten = string.Empty;
                }

                // The trimmed text, to which the team list appends 点.
                return strTokuten;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// トラック系種目かをチェック
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="intParamSubNo">混合の場合に判定に使う種目区分</param>
        /// <returns>トラック系の記録種目の場合はTrueを返します。</returns>
        private bool IsShhumokuKB_Track(int intParamShumokuKB, int intParamSubNo)
        {
            // IsShhumokuKB_Track returns true when the 種目区分 belongs to the Track category of
            // AthleticEventMap. For the code mapped as "Mixed", the sub code is tested instead.
            bool bln_RetIsTrack = false;

            //混合の場合は置き換え
            int num_Syumoku = intParamShumokuKB;
            // Only the code registered under "Mixed" triggers the substitution; every other code
            // is tested as given.
            if (intParamShumokuKB.Equals(((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code))
            {
                num_Syumoku = intParamSubNo;
            }

            // A linear scan of the Track category that stops at the first matching code.
            foreach (AthleticEventValue _SyuVal in AthleticEventMap.GetValuesOfCategory("Track"))
            {
                if (num_Syumoku.Equals(((GenericCodeValue)_SyuVal).Code))
                {
                    bln_RetIsTrack = true;
                    break;
                }
            }

            // false when no Track entry has the code.
            return bln_RetIsTrack;
        }

        /// <summary>
        /// SetSheetMei names the current sheet from gender code 1, 2 or 3 by passing the matching
        /// suffix as the {0} argument of the sheet-name pattern. Any other index passes an empty
        /// string.
        /// </summary>
        private void SetSheetMei(ExcelExClass ExcelFile, int sheetIndex)
        {
            string strSheetMei = string.Empty;

            switch (sheetIndex)
            {
                case 1:     // 男子
                    strSheetMei = "_男子";
                    break;
                case 2:     // 女子
                    strSheetMei = "_女子";
                    break;
                case 3:     // 混合
                    strSheetMei = "_混合";
                    break;
            }

            // The suffix fills the {0} placeholder of the pattern.
            ExcelFile.SetSheetMei("15-2-1 決勝一覧_{0}", new string[] { strSheetMei });
        }

        #endregion
    }
}
