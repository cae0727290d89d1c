/*
 * Builds the combined-event track result sheet from an Excel template. Execute opens the workbook
 * and writes the inherited header. MainList then writes one row per sorted result and returns the
 * row it stopped on, which Execute uses for the print area before handing off to EndJob with the
 * report and competition IDs. MainList picks one of two layouts: full results with JYUNI, KIROKU,
 * TOKUTEN and comment cells, or, when KyogiFlgCheck is false and KirokuNullCheck finds no positive
 * KIROKU, a list with those cells covered by Line3 lines. ListHeader writes the captions for the
 * same layout, so both must agree on columns 1 to 21.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration {
    using System;
    using System.Data;
    using MiteVio.DRADEBEX.UtilityEfml.Common;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

    /// <summary>
    /// [090501リザルトリスト（混成のトラック競技全般）]クラスの機能を提供します。
    /// </summary>
    internal class C090501EXECUTE : C090101EXECUTE {
        /// <summary>
        /// クラスのインスタンスを初期化します。
        /// </summary>
        internal C090501EXECUTE() {
            // Sets the inherited KonseiFLG flag to true before any report method runs; everything
            // else is set up by the C090101EXECUTE base.
            this.KonseiFLG = true;
        }

        /// <summary>
        /// 帳票を作成します。
        /// </summary>
        internal void Execute() {
            // Declared outside the try so the catch block can dispose a workbook that was created
            // before a failure.
            ExcelExClass exlXlsCreate = null;

            try {

                // The template and the output file are both resolved from the same relative name.
                string strTamplatePath = this.GetTempletePath( "\\ResultRegistration\\090501リザルトリスト（混成トラック１列）.xls" );
                string strOutPath = this.GetOutPath( "\\ResultRegistration\\090501リザルトリスト（混成トラック１列）.xls" );

                exlXlsCreate = new ExcelExClass( this.ValueOutputFlg, strTamplatePath, strOutPath );
                exlXlsCreate.Open();

                int intLastRowIndex;
                // The rightmost column, where the comment column sits. MainList takes it by ref
                // and CreateLapHyo may move it further right, which widens the print area set
                // below.
                int intExcelColumnIndex = 21;

                // Output_Header3 returns the row it finished on, and the list starts on the next
                // row.
                int intHeaderRowIndex = this.Output_Header3( intExcelColumnIndex, exlXlsCreate );

                // メインリストの作成
                intLastRowIndex = this.MainList( intHeaderRowIndex + 1, ref intExcelColumnIndex, exlXlsCreate );

                // フッダー
                exlXlsCreate.PageLeftFooder( "&09" + this.CommentCov.FooterText() );

                exlXlsCreate.SetSheetMei( "{0}", this.m_KumiMeiForSheetMei );
                // The print area runs from column 1 to the final column index and down to the last
                // row MainList returned, so a lap table added by CreateLapHyo is included. The
                // header row and the row after it supply the remaining row bounds.
                exlXlsCreate.SetPrintArea( 1, intHeaderRowIndex, intHeaderRowIndex + 1, 1, intLastRowIndex, intExcelColumnIndex );

                exlXlsCreate.EndJob(
                    this.ValueCyohyoID,
                    this.ValueTAIKAINO,
                    this.ValueKYOGINO,
                    this.ValueSubNo,
                    this.ValueRoundNO,
                    this.ValueKumiNo
                    );

                // Cleared once EndJob has run. The workbook is disposed only in the catch block
                // below, not on success.
                exlXlsCreate = null;

            } catch(Exception Ex) {
                // On a failure the partly built workbook is disposed if it was created, and the
                // exception is then rethrown to the caller.
                if(exlXlsCreate != null) {
                    exlXlsCreate.Dispose();
                }

                exlXlsCreate = null;
                throw Ex;
            }
        }

        /// <summary>
        /// メインリストを作成します。
        /// </summary>
        /// <param name="intParamExcelRowIndex">行位置。</param>
        /// <param name="intParamExcelColumnIndex">列位置。</param>
        /// <param name="exlParamExcelFile">Excelファイル。</param>
        /// <returns>出力ページ終了罫線行位置。</returns>
        private int MainList(int intParamExcelRowIndex, ref int intParamExcelColumnIndex, ExcelExClass exlParamExcelFile) {
            ExcelSubClass eclSub = null;

            try {
                ExcelWriteFormat exlWf = new ExcelWriteFormat();

                bool blnJyuniCodeIsNull = false;

                AdvancingType iatType;
                iatType = new AdvancingType();

                int intSyumokuKbn;
                int intKirokuKbn;
                decimal decKiroku;

                ResultSort resultSort = new ResultSort( ValueSortID );

                DataView dtvResultInf;
                // Rows of table 0 are ordered by ResultSort.JyuniAfterSort using the sort ID,
                // mSyumokuKbn and ValueSortFlg; athletes are written in this order.
                dtvResultInf = resultSort.JyuniAfterSort( this.mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg );

                // The first row gets height 15, then two rows are skipped. Example: a header
                // ending on row 5 gives height on row 6 and the kumi row on row 8.
                exlParamExcelFile.SetRowHeight( intParamExcelRowIndex, 1, 15, exlWf );
                intParamExcelRowIndex = intParamExcelRowIndex + 2;

                //組記録クリア
                this.OutputKumi( this.ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile );

                //最初の行から種目区分と風を取る
                DataRow drowResultInf;

                string strKAZE = string.Empty;

                // int.MinValue marks an empty result view. In that case ListHeader skips the wind
                // text, and the method returns before the lap table check. Otherwise the first
                // sorted row supplies SYUMOKUKUBUN and KAZE.
                intSyumokuKbn = int.MinValue;
                if(0 < dtvResultInf.Count) {
                    intSyumokuKbn = MyParse.TO_Int( dtvResultInf[0].Row["SYUMOKUKUBUN"] );
                    strKAZE = MyParse.TO_Char( dtvResultInf[0].Row["KAZE"] );
                }

                // blnIsResult picks the layout. True writes JYUNI, KIROKU, TOKUTEN and comment
                // cells; false leaves those cells empty and draws Line3 lines instead.
                bool blnIsResult = true;

                // Stored KIROKU values are checked only when KyogiFlgCheck returns false. Then
                // blnIsResult is true only if some row has KIROKU above zero. Example:
                // KyogiFlgCheck false and every KIROKU 0 gives false.
                if(!this.KyogiFlgCheck( this.ValueKYOGINO, this.ValueSubNo, this.ValueRoundNO, this.ValueKumiNo )) {
                    bool blnTmp = this.KirokuNullCheck( dtvResultInf );
                    if(blnTmp == true) {
                        blnIsResult = true;
                    } else {
                        blnIsResult = false;
                    }
                }

                // ListHeader writes the kumi and wind line on this row and the captions on the
                // next, returning the caption row. The increment below moves to the first athlete
                // row.
                intParamExcelRowIndex = this.ListHeader( intParamExcelRowIndex, exlParamExcelFile, intSyumokuKbn, strKAZE, blnIsResult );

                intParamExcelRowIndex++;

                for(int resultIndex = 0; resultIndex < dtvResultInf.Count; resultIndex++) {
                    drowResultInf = dtvResultInf[resultIndex].Row;

                    exlParamExcelFile.SetRowHeight( intParamExcelRowIndex, 1, 15, exlWf );

                    if(blnIsResult) {
                        blnJyuniCodeIsNull = false;
                        // JyuniDisplayCov formats JYUNI and reports blnJyuniCodeIsNull, which
                        // CovRyaku uses below when shortening this row's comment.
                        exlParamExcelFile.Write( intParamExcelRowIndex, 1, this.XmlCov.JyuniDisplayCov( MyParse.TO_Int( drowResultInf["JYUNI"] ), out blnJyuniCodeIsNull ) );
                    }
                    exlParamExcelFile.Write( intParamExcelRowIndex, 3, MyParse.TO_Char( drowResultInf["LANE"] ) );
                    exlParamExcelFile.Write( intParamExcelRowIndex, 5, MyParse.TO_Char( drowResultInf["NUMBER"] ) );
                    // Write_Shimei builds the name cell from KYOGISYAMEI, GAKUNEN and SEINEN.
                    // TextFit follows each text column so long values fit the cell.
                    exlParamExcelFile.Write( intParamExcelRowIndex, 7, this.IniCov.Write_Shimei( MyParse.TO_Char( drowResultInf["KYOGISYAMEI"] ), MyParse.TO_Char( drowResultInf["GAKUNEN"] ), MyParse.TO_Char( drowResultInf["SEINEN"] ) ) );
                    exlParamExcelFile.TextFit( intParamExcelRowIndex, 7 );
                    exlParamExcelFile.Write( intParamExcelRowIndex, 9, MyParse.TO_Char( drowResultInf["KYOGISYAKANA"] ) );
                    exlParamExcelFile.TextFit( intParamExcelRowIndex, 9 );
                    // Columns 11 and 13 are written only when IniCov shows them, matching the
                    // captions ListHeader wrote for the same settings.
                    if(this.IniCov.Visible_Syozokuchi) {
                        exlParamExcelFile.Write( intParamExcelRowIndex, 11, MyParse.TO_Char( drowResultInf["SYOZOKUTIMEI"] ) );
                        exlParamExcelFile.TextFit( intParamExcelRowIndex, 11 );
                    }
                    if(this.IniCov.Visible_Syozoku) {
                        string s = MyParse.TO_Char( drowResultInf["SYOZOKUMEI"] );
                        if(this.IniCov.Visible_SyozokuKana) {
                            string v = MyParse.TO_Char( drowResultInf["SYOZOKUKANA"] );
                            // When kana display is on and SYOZOKUKANA is non-empty, it is appended
                            // in parentheses: SYOZOKUMEI "A" with kana "B" becomes "A(B)". Empty
                            // kana leaves the name alone.
                            if(!v.Equals( string.Empty )) {
                                v = MyParse.TO_Char( drowResultInf["SYOZOKUKANA"] );

                                s = string.Format( "{0}({1})", s, v );
                            }
                            // Column 13 is widened to 18 whenever kana display is on, including
                            // rows whose kana is empty.
                            exlParamExcelFile.ColumnWidthChange( 13, 18 );
                        }
                        exlParamExcelFile.Write( intParamExcelRowIndex, 13, s );
                        exlParamExcelFile.TextFit( intParamExcelRowIndex, 13 );
                    }
                    // intSyumokuKbn is overwritten on each row. After the loop it holds the last
                    // row's value, which decides whether a lap table follows.
                    intSyumokuKbn = MyParse.TO_Int( drowResultInf["SYUMOKUKUBUN"] );
                    intKirokuKbn = MyParse.TO_Int( drowResultInf["KIROKUKUBUN"] );

                    int intKirokuFLG = MyParse.TO_Int( drowResultInf["KIROKUFLG"] );

                    // KIROKU is formatted by Write_Kiroku from the row's KIROKUKUBUN, SYUMOKUKUBUN
                    // and KIROKUFLG. TOKUTEN goes to column 19 and the shortened comment to column
                    // 21.
                    if(blnIsResult) {
                        decKiroku = MyParse.TO_Decimal( dtvResultInf[resultIndex]["KIROKU"] );
                        exlParamExcelFile.Write( intParamExcelRowIndex, 17, this.XmlCov.Write_Kiroku( intKirokuKbn, intSyumokuKbn, decKiroku, intKirokuFLG ) );
                        exlParamExcelFile.Write( intParamExcelRowIndex, 19, MyParse.TO_Char( drowResultInf["TOKUTEN"] ) );
                        exlParamExcelFile.Write( intParamExcelRowIndex, 21, this.CommentCov.CovRyaku( MyParse.TO_Char( drowResultInf["COMMENT"] ), blnJyuniCodeIsNull ) );
                        exlParamExcelFile.TextFit( intParamExcelRowIndex, 21 );
                    } else {
                        // Without results, Line3 covers column 15, columns 17 to 19 and column 21,
                        // the cells ListHeader captions in that layout.
                        exlParamExcelFile.Line3( intParamExcelRowIndex, 15, intParamExcelRowIndex, 15 );
                        exlParamExcelFile.Line3( intParamExcelRowIndex, 17, intParamExcelRowIndex, 19 );
                        exlParamExcelFile.Line3( intParamExcelRowIndex, 21, intParamExcelRowIndex, 21 );
                    }
                    intParamExcelRowIndex++;
                }

                // No rows were read, so there is no event type to test for a lap table.
                if(intSyumokuKbn == int.MinValue) {
                    return intParamExcelRowIndex;
                }

                AthleticEvents atevent = new AthleticEvents();
                // A lap table is appended only when the event type allows laps, IniCov enables it,
                // and DataSet table 1 exists, is non-null and has rows.
                if(atevent.TrackLapVisible( intSyumokuKbn )) {
                    if(this.IniCov.Visible_LapHyo) {
                        if(1 < this.ValueDataSet.Tables.Count) {
                            if(this.ValueDataSet.Tables[1] != null) {
                                DataView dv;
                                dv = new DataView( this.ValueDataSet.Tables[1] );

                                if(0 < dv.Count) {
                                    // CreateLapHyo writes below the list and advances both the row
                                    // and the right column by ref; Execute then uses both for the
                                    // print area.
                                    this.CreateLapHyo( dv, exlParamExcelFile, ref intParamExcelRowIndex, ref intParamExcelColumnIndex );
                                }
                            }
                        }
                    }
                }

                // Returns the row as left by the loop, or as moved on by CreateLapHyo when a lap
                // table was added.
                return intParamExcelRowIndex;
            } catch(Exception Ex) {
                if(eclSub != null) {
                    eclSub.Dispose();
                }
                eclSub = null;

                throw Ex;
            }
        }

        /// <summary>
        /// 記録登録の有無を判定します。
        /// </summary>
        /// <param name="dtvParamResultInf">リザルトDataView。</param>
        /// <returns>記録登録の有無。</returns>
        private bool KirokuNullCheck(DataView dtvParamResultInf) {
            DataRowView drvTmp;
            decimal decKiroku;
            bool blnRtItem = false;

            // Scans rows in view order and stops at the first KIROKU above zero. An empty view, or
            // one where every KIROKU is zero or negative, returns false.
            for(int i = 0; i < dtvParamResultInf.Count; i++) {
                drvTmp = dtvParamResultInf[i];
                decKiroku = MyParse.TO_Decimal( drvTmp["KIROKU"] );
                if(0 < decKiroku) {
                    blnRtItem = true;
                    break;
                }
            }
            return blnRtItem;
        }

        /// <summary>
        /// リストヘッダを作成します。
        /// </summary>
        /// <param name="intParamExcelRowIndex">行位置。</param>
        /// <param name="exlParamExcelFile">Excelファイル。</param>
        /// <param name="intParamSyumokuKbn">種目区分。</param>
        /// <param name="strParamKAZE">風。</param>
        /// <param name="blnParamIsResult">判定フラグ（true:結果。false:順位）</param>
        /// <returns>行位置。</returns>
        private int ListHeader(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, int intParamSyumokuKbn, string strParamKAZE, bool blnParamIsResult) {
            try {
                ExcelWriteFormat exlWf = new ExcelWriteFormat();

                //組記録
                this.OutputKumi( this.ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile );

                // 風
                AthleticEvents atheventKaze = new AthleticEvents();

                // Wind text is written only for a known event type whose GetKazeVisible is true.
                // The int.MinValue sentinel from an empty view skips it.
                if(intParamSyumokuKbn != int.MinValue && atheventKaze.GetKazeVisible( intParamSyumokuKbn )) {
                    string strKAZE = string.Empty;
                    // Empty or null KAZE gives a placeholder with blank spaces in place of a
                    // value; otherwise the value is wrapped as "(風:value)".
                    if(string.IsNullOrEmpty( strParamKAZE )) {
                        strKAZE = "(風:     )";
                    } else {
                        strKAZE = "(風:" + strParamKAZE + ")";
                    }

                    // The wind text goes in column 17 of the kumi row, right-aligned in the result
                    // layout and left-aligned otherwise.
                    if(blnParamIsResult) {
                        exlParamExcelFile.Write4( intParamExcelRowIndex, 17, strKAZE, Excel.XlHAlign.xlHAlignRight );
                    } else {
                        exlParamExcelFile.Write4( intParamExcelRowIndex, 17, strKAZE, Excel.XlHAlign.xlHAlignLeft );
                    }
                }

                // Captions go on the row below the kumi and wind row.
                intParamExcelRowIndex++;

                exlParamExcelFile.SetRowHeight( intParamExcelRowIndex, 1, 15, exlWf );

                // Result layout: 順位 in column 1, 記録 in 17, 得点 in 19 and ｺﾒﾝﾄ in 21, with a line
                // from column 1 to 21. MainList writes data to these same columns.
                if(blnParamIsResult) {
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignRight );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 3, this.XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 7, "氏名", Excel.XlHAlign.xlHAlignLeft );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft );

                    if(this.IniCov.Visible_Syozokuchi) {
                        exlParamExcelFile.Write4( intParamExcelRowIndex, 11, "所属地", Excel.XlHAlign.xlHAlignLeft );
                    }
                    if(this.IniCov.Visible_Syozoku) {
                        exlParamExcelFile.Write4( intParamExcelRowIndex, 13, "所属", Excel.XlHAlign.xlHAlignLeft );
                    }
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignRight );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 19, "得点", Excel.XlHAlign.xlHAlignRight );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 21, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft );

                    exlParamExcelFile.Line( intParamExcelRowIndex, 1, intParamExcelRowIndex, 21 );
                } else {
                    // Layout without results: column 1 stays empty, 順位 moves to 15 and 得点 to 21,
                    // and the line starts at column 3. These are the cells MainList covers with
                    // Line3.
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 3, this.XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 7, "氏名", Excel.XlHAlign.xlHAlignLeft );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft );
                    if(this.IniCov.Visible_Syozokuchi) {
                        exlParamExcelFile.Write4( intParamExcelRowIndex, 11, "所属地", Excel.XlHAlign.xlHAlignLeft );
                    }
                    if(this.IniCov.Visible_Syozoku) {
                        exlParamExcelFile.Write4( intParamExcelRowIndex, 13, "所属", Excel.XlHAlign.xlHAlignLeft );
                    }
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 15, "順位", Excel.XlHAlign.xlHAlignRight );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignRight );
                    exlParamExcelFile.Write4( intParamExcelRowIndex, 21, "得点", Excel.XlHAlign.xlHAlignRight );
                    exlParamExcelFile.Line( intParamExcelRowIndex, 3, intParamExcelRowIndex, 21 );
                }

                // Returns the caption row, not the next free row; MainList adds one before writing
                // data.
                return intParamExcelRowIndex;
            } catch(Exception ex) {
                throw ex;
            }
        }
    }
}
