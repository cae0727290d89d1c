/*
 * Builds the road race-walk result workbook from an Excel template in two stages that share the
 * LapSuu field. Output_Header writes the inherited header and a split-time table with one row per
 * Rekidai entry from SQL_Rekidai, filled from ExecuteSQL_SELa307. Inside that table, SplitLapHyo
 * stores the SQL_Lap count in LapSuu. Output_MainList and MainListFream size the athlete block
 * from LapSuu, so they must run after Output_Header. Each athlete takes two rows, with passing and
 * lap times placed under the matching lap column. The right end column is passed by ref so both
 * stages can widen the print area.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.UtilityEfml.Common;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

    /// <summary>
    /// [090602リザルトリスト（ロード競歩）]クラスの機能を提供します。
    /// </summary>
    internal class C090602EXECUTE : BaseExecute {
        /// <summary>
        /// ラップ数を取得、または設定します。
        /// </summary>
        private int LapSuu;

        /// <summary>
        /// クラスのインスタンスを初期化します。
        /// </summary>
        internal C090602EXECUTE() {
            // LapSuu starts at 0 and is set by SplitLapHyo during Output_Header. The sort ID is
            // what ResultSort uses in Output_MainList.
            this.LapSuu = 0;
            this.ValueSortID = BaseInfo.SortID.C090602;
        }

        /// <summary>
        /// 帳票を作成します。
        /// </summary>
        internal void Execute() {
            ExcelExClass ExcelFile = null;

            try {
                int intExcelLastRowIndex, intPageLastRowIndex;
                int intExcelRightEndCol;
                // The default right end of 16 fits up to 10 lap columns (6 to 15) plus the comment
                // in column 16; Output_Header widens it when there are more laps.
                intExcelRightEndCol = 16;

                string strTamplatePath = this.GetTempletePath( "\\ResultRegistration\\090602リザルトリスト(ロード競歩).xls" );
                string strOutPath = this.GetOutPath( "\\ResultRegistration\\090602リザルトリスト(ロード競歩).xls" );

                ExcelFile = new ExcelExClass( this.ValueOutputFlg, strTamplatePath, strOutPath );
                ExcelFile.Open();

                // Output_Header must run first because it sets LapSuu, which Output_MainList uses
                // for its lap and comment columns.
                intExcelLastRowIndex = this.Output_Header( ref intExcelRightEndCol, ExcelFile );
                intPageLastRowIndex = this.Output_MainList( intExcelLastRowIndex + 1, ExcelFile, ref intExcelRightEndCol );

                // Row heights are fitted after all content, including the two-line captions, has
                // been written.
                ExcelFile.AutoFitRow();

                ExcelFile.PageLeftFooder( this.CommentCov.FooterText() );
                ExcelFile.PageRightFooder();

                // The index is moved one past the header's last row before it is used for the
                // print area and the page breaks.
                intExcelLastRowIndex++;

                ExcelFile.SetPrintArea( 1,intExcelLastRowIndex, intExcelLastRowIndex + 1, 1, intPageLastRowIndex, intExcelRightEndCol );
                // Page breaks are set from the first list row to the last row returned by
                // Output_MainList, using the event type and SubNo.
                ExcelFile.SetPageBreakLine( this.mSyumokuKbn, this.ValueSubNo, intExcelLastRowIndex + 1, intPageLastRowIndex );
                // The sheet is named from the kumi number; for example, kumi 3 gives "3組".
                ExcelFile.SetSheetMei( "{0}組", MyParse.TO_Char( this.ValueKumiNo ) );

                // EndJob also receives ValueLapID here, in addition to the report and competition
                // IDs.
                ExcelFile.EndJob(
                    this.ValueCyohyoID,
                    this.ValueTAIKAINO,
                    this.ValueKYOGINO,
                    this.ValueSubNo,
                    this.ValueRoundNO,
                    this.ValueKumiNo,
                    this.ValueLapID
                    );

                ExcelFile = null;
            } catch(Exception ex) {
                // On a failure the workbook is disposed if it was created, and the exception is
                // rethrown.
                if(ExcelFile != null) {
                    ExcelFile.Dispose();
                }

                ExcelFile = null;

                throw ex;
            }
        }

        /// <summary>
        /// ヘッダ部を出力します。
        /// </summary>
        /// <param name="ExcelRightEndCol">右端列位置。</param>
        /// <param name="ExcelFile">Excelファイル。</param>
        /// <returns>出力位置。</returns>
        protected int Output_Header(ref int ExcelRightEndCol, ExcelExClass ExcelFile) {
            try {
                DataView dataView;
                dataView = this.SQL_Lap();

                // More than 10 laps move the right end to 6 + lap count: 12 laps gives 18, just
                // right of the last lap column at 17. With 10 or fewer laps the caller's value
                // stays.
                if(10 < dataView.Count) {
                    ExcelRightEndCol = 6 + dataView.Count;
                }

                int excelOutputPosition;
                // base.Output_Header receives the possibly widened column and returns the row to
                // continue from.
                excelOutputPosition = base.Output_Header( ExcelRightEndCol, ExcelFile );

                int syumokuKbn, kirokuKbn;
                this.SQL_Kyogimei( out syumokuKbn, out kirokuKbn );

                List<string> skt;
                List<Rekidai> rekidaiNoList;
                // SQL_Rekidai returns the Rekidai entries whose titles, IDs and flags drive the
                // rows of the split-time table.
                this.SQL_Rekidai( syumokuKbn, kirokuKbn, out skt, out rekidaiNoList );

                // リザルトリストを作成
                excelOutputPosition = this.SplitLapHyo( syumokuKbn, kirokuKbn, excelOutputPosition, ExcelRightEndCol, rekidaiNoList, ExcelFile );

                // Moves past the split-time table so the main list starts below it.
                excelOutputPosition++;

                return excelOutputPosition;
            } catch(Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// 分割タイムリザルトを設定します。
        /// </summary>
        /// <param name="SyumokuKbn">種目区分。</param>
        /// <param name="KirokuKbn">記録区分。</param>
        /// <param name="ExcelRow">行位置。</param>
        /// <param name="ExcelRightEndCol">右端列位置。</param>
        /// <param name="RekidaiNoList">歴代番号リスト。</param>
        /// <param name="ExcelFile">Excelファイル。</param>
        /// <returns>行位置。</returns>
        private int SplitLapHyo(int SyumokuKbn, int KirokuKbn, int ExcelRow, int ExcelRightEndCol, List<Rekidai> RekidaiNoList, ExcelExClass ExcelFile) {
            DataView dataView;
            int typeCode;
            string rekidaiName;

            try {
                ExcelWriteFormat tyu3Format = new ExcelWriteFormat();

                tyu3Format.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                // LapSuu is set here from the same SQL_Lap query, so every later lap column count
                // depends on this call having run.
                dataView = this.SQL_Lap();
                this.LapSuu = dataView.Count;

                // The table starts one row below the row the header returned.
                ExcelRow++;

                // Borders cover the caption row plus one row per Rekidai entry. Columns 4 and 5
                // get a frame with horizontal lines; lap columns 6 to 5 + LapSuu get all borders.
                // Example: start row 11, 3 entries and 5 laps give rows 11 to 14 and columns 6 to
                // 10.
                ExcelFile.Line( ExcelRow, 4, ExcelRow + RekidaiNoList.Count, 5, ExcelBaseClass.MyLinePosition.FreamAndHorizontal );
                ExcelFile.Line( ExcelRow, 6, ExcelRow + RekidaiNoList.Count, 5 + this.LapSuu, ExcelBaseClass.MyLinePosition.All );

                ExcelFile.Write( ExcelRow, 4, "ｽﾌﾟﾘｯﾄﾀｲﾑ" );

                // Lap names from LAPMEI run left to right from column 6, in the order SQL_Lap
                // returns them.
                for(int lapNoIndex = 0; lapNoIndex < dataView.Count; lapNoIndex++) {
                    ExcelFile.Write2( ExcelRow, 6 + lapNoIndex, MyParse.TO_Char( dataView[lapNoIndex].Row["LAPMEI"] ), tyu3Format );
                }

                // Each Rekidai entry gets its own row: its Title in column 4, then its values from
                // SplitLapHyo_List, using NO as the ID and KirokuFLG for formatting.
                for(int rekidaiNoListIndex = 0; rekidaiNoListIndex < RekidaiNoList.Count; rekidaiNoListIndex++) {
                    ExcelRow++;

                    Rekidai rekidai = RekidaiNoList[rekidaiNoListIndex];
                    int rekidaiID = rekidai.NO;
                    rekidaiName = rekidai.Title;
                    typeCode = rekidai.KirokuFLG;

                    ExcelFile.Write( ExcelRow, 4, rekidaiName );

                    this.SplitLapHyo_List( SyumokuKbn, KirokuKbn, typeCode, ExcelRow, rekidaiID, ExcelFile );
                }

                // Returns the last row written, which is the caption row when there are no Rekidai
                // entries.
                return ExcelRow;
            } catch(Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// 分割タイムリザルト一覧を設定します。
        /// </summary>
        /// <param name="SyumokuKbn">種目区分。</param>
        /// <param name="KirokuKbn">記録区分。</param>
        /// <param name="KirokuFLG">記録フラグ。</param>
        /// <param name="ExcelRow">行位置。</param>
        /// <param name="RekidaiNo">歴代番号。</param>
        /// <param name="ExcelFile">Excelファイル。</param>
        private void SplitLapHyo_List(int SyumokuKbn, int KirokuKbn, int KirokuFLG, int ExcelRow, int RekidaiNo, ExcelExClass ExcelFile) {
            try {
                ExcelWriteFormat yokoFormat = new ExcelWriteFormat();

                yokoFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                RecordingUnits recUnits;
                recUnits = new RecordingUnits();

                // ExecuteSQL_SELa307 reads the values for this TAIKAINO and REKIDAINO.
                SQL_SELa307 sqlResult = PrintForResultRegistration.ExecuteSQL_SELa307( new SQL_SELa307Parameters() {
                    TAIKAINO = this.ValueTAIKAINO,
                    REKIDAINO = RekidaiNo
                } );

                // Values are placed by position from column 6, not matched by lap ID. They line up
                // with the lap names only when both come back in the same order.
                for(int resultIndex = 0; resultIndex < sqlResult.Items.Length; resultIndex++) {
                    ExcelFile.Write2(
                        ExcelRow,
                        6 + resultIndex,
                        recUnits.ConvertDisplay( KirokuKbn, sqlResult.Items[ resultIndex ].KIROKU, SyumokuKbn, KirokuFLG ),
                        yokoFormat
                        );
                }
            } catch(Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// メインリストを作成します。
        /// </summary>
        /// <param name="ExcelRow">行位置。</param>
        /// <param name="ExcelFile">Excelファイル。</param>
        /// <param name="ExcelRightEndCol">右端列位置。</param>
        /// <returns>出力ページ終了罫線行位置。</returns>
        private int Output_MainList(int ExcelRow, ExcelExClass ExcelFile, ref int ExcelRightEndCol) {
            DataRow dataRow;
            bool blnJyuniCodeIsNull;

            try {
                ExcelWriteFormat hidariFormat = new ExcelWriteFormat();
                ExcelWriteFormat yokoFormat = new ExcelWriteFormat();

                hidariFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                yokoFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                // extentCol is the comment column, just right of the last lap column; with LapSuu
                // 12 it is 18. It depends on LapSuu having been set earlier by SplitLapHyo.
                int extentCol = 5 + this.LapSuu + 1;

                RecordingUnits recUnits = new RecordingUnits();

                DataView lapNameDataView;
                lapNameDataView = this.SQL_Lap();

                ExcelFile.Line( ExcelRow, 1, ExcelRow, extentCol, ExcelBaseClass.MyLinePosition.All );

                ExcelFile.Write2( ExcelRow, 1, "順位", hidariFormat );
                ExcelFile.Write2( ExcelRow, 2, "ﾅﾝﾊﾞｰ", hidariFormat );
                ExcelFile.Write2( ExcelRow, 3, this.IniCov.Write_ShimeiTitle(), hidariFormat );
                // The column 4 caption has two lines when both fields are shown, matching the
                // athlete block where SYOZOKUTIMEI sits on the upper row and SYOZOKUMEI on the
                // lower.
                string strSyozoku = string.Empty;
                if(this.IniCov.Visible_Syozokuchi) {
                    strSyozoku += "所属地\n";
                }
                if(this.IniCov.Visible_Syozoku) {
                    strSyozoku += "所\u3000属";
                }
                ExcelFile.Write2( ExcelRow, 4, strSyozoku, hidariFormat );
                ExcelFile.Write2( ExcelRow, 5, "ｺﾞｰﾙ記録", hidariFormat );

                int lapNameIndex;
                for(lapNameIndex = 0; lapNameIndex < lapNameDataView.Count; lapNameIndex++) {
                    ExcelFile.Write2( ExcelRow, 6 + lapNameIndex, MyParse.TO_Char( lapNameDataView[lapNameIndex].Row["LAPMEI"] ), yokoFormat );
                }

                // The comment caption follows the last lap name. It lands in extentCol when
                // SQL_Lap returns the same count as LapSuu.
                ExcelFile.Write2( ExcelRow, 6 + lapNameDataView.Count, "ｺﾒﾝﾄ", hidariFormat );

                ResultSort resultSort = new ResultSort( ValueSortID );

                DataView sortResultView;
                sortResultView = resultSort.JyuniAfterSort( this.mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg );
                // SortKeyAddLapID extends the view's sort with LAPID. The lap column search below
                // relies on each athlete's rows arriving in lap column order.
                resultSort.SortKeyAddLapID( sortResultView );

                // Holds the LANE values already written. The table has a row per athlete and lap,
                // and the first row with a new LANE starts a new two-row block.
                List<int> stcLaneList = new List<int>();
                int intWriteLapColPosition;

                int typeCode, kirokuKbn, laneNo, lapID;
                decimal section, lap;
                string kirokuValue, lapTime;

                // Stepped back one row so the +2 for the first athlete lands below the captions.
                // Example: captions on row 20 put the first athlete on rows 21 and 22, and the
                // next on 23 and 24.
                ExcelRow--;

                intWriteLapColPosition = 0;
                blnJyuniCodeIsNull = false;

                for(int sortResultViewCounter = 0; sortResultViewCounter < sortResultView.Count; sortResultViewCounter++) {
                    dataRow = sortResultView[sortResultViewCounter].Row;

                    typeCode = MyParse.TO_Int( dataRow["SYUMOKUKUBUN"] );
                    kirokuKbn = MyParse.TO_Int( dataRow["KIROKUKUBUN"] );
                    laneNo = MyParse.TO_Int( dataRow["LANE"] );
                    lapID = MyParse.TO_Int( dataRow["LAPID"] );

                    if(!stcLaneList.Contains( laneNo )) {
                        ExcelRow = ExcelRow + 2;
                        this.MainListFream( ExcelRow, ExcelFile );

                        // The blnJyuniCodeIsNull value from JyuniDisplayCov carries over to every
                        // later row of this athlete. While it is false, the goal record and lap
                        // times stay blank.
                        blnJyuniCodeIsNull = false;
                        ExcelFile.Write(
                            ExcelRow + 1, 1,
                            this.XmlCov.JyuniDisplayCov( MyParse.TO_Int( dataRow["JYUNI"] ), out blnJyuniCodeIsNull )
                            );

                        ExcelFile.Write( ExcelRow + 1, 2, MyParse.TO_Char( dataRow["NUMBER"] ) );
                        // Kana goes on the upper row and the name on the lower row; likewise
                        // SYOZOKUTIMEI sits above SYOZOKUMEI in column 4.
                        ExcelFile.Write( ExcelRow, 3, MyParse.TO_Char( dataRow["KYOGISYAKANA"] ) );
                        ExcelFile.Write(
                            ExcelRow + 1,
                            3,
                            this.IniCov.Write_Shimei( MyParse.TO_Char( dataRow["KYOGISYAMEI"] ),
                            MyParse.TO_Char( dataRow["GAKUNEN"] ),
                            MyParse.TO_Char( dataRow["SEINEN"] ) )
                            );

                        if(this.IniCov.Visible_Syozokuchi) {
                            ExcelFile.Write( ExcelRow, 4, MyParse.TO_Char( dataRow["SYOZOKUTIMEI"] ) );
                        }
                        if(this.IniCov.Visible_Syozoku) {
                            ExcelFile.Write( ExcelRow + 1, 4, MyParse.TO_Char( dataRow["SYOZOKUMEI"] ) );
                        }

                        if(blnJyuniCodeIsNull) {
                            // The goal record comes from SOUGOUKIROKU and is formatted by
                            // ConvertDisplay with the event type and KIROKUKUBUN.
                            decimal decSouKiroku = MyParse.TO_Decimal( dataRow["SOUGOUKIROKU"] );
                            kirokuValue = recUnits.ConvertDisplay( typeCode, kirokuKbn, decSouKiroku );
                            ExcelFile.Write( ExcelRow, 5, kirokuValue );
                        }

                        // The shortened comment goes on the upper row in extentCol.
                        ExcelFile.Write2(
                            ExcelRow, extentCol,
                            this.CommentCov.CovRyaku( MyParse.TO_Char( dataRow["COMMENT"] ), blnJyuniCodeIsNull ), hidariFormat
                            );

                        stcLaneList.Add( laneNo );
                        // The lap column search restarts at the first lap column for each new
                        // athlete.
                        intWriteLapColPosition = 0;
                    }

                    // ラップタイムセット
                    if(blnJyuniCodeIsNull) {
                        // Each row supplies TUKAKIROKU for the upper row and LAPKIROKU for the
                        // lower row of its lap column.
                        section = MyParse.TO_Decimal( dataRow["TUKAKIROKU"] );
                        lap = MyParse.TO_Decimal( dataRow["LAPKIROKU"] );

                        kirokuValue = recUnits.ConvertDisplay( typeCode, kirokuKbn, section );
                        lapTime = recUnits.ConvertDisplay( typeCode, kirokuKbn, lap );

                        // The search continues from the last matched column and stops at the
                        // column whose ID equals the row's LAPID; the position stays there for the
                        // next row. A LAPID that matches an earlier column, or no column, writes
                        // nothing.
                        for(; intWriteLapColPosition < lapNameDataView.Count; intWriteLapColPosition++) {
                            if(MyParse.TO_Int( lapNameDataView[intWriteLapColPosition].Row["ID"] ) == lapID) {
                                ExcelFile.Write( ExcelRow, 6 + intWriteLapColPosition, kirokuValue );
                                ExcelFile.Write( ExcelRow + 1, 6 + intWriteLapColPosition, lapTime );

                                break;
                            }
                        }
                    }
                }

                // The right end grows to the comment column when the main list is wider than the
                // value from Output_Header.
                if(ExcelRightEndCol < (5 + this.LapSuu + 1)) {
                    ExcelRightEndCol = 5 + this.LapSuu + 1;
                }

                // Returns the lower row of the last athlete block; with no rows it is the caption
                // row.
                return ExcelRow = ExcelRow + 1;
            } catch(Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// 選手毎の枠を作成します。
        /// </summary>
        /// <param name="ExcelRow">行位置。</param>
        /// <param name="ExcelFile">Excelファイル。</param>
        private void MainListFream(int ExcelRow, ExcelExClass ExcelFile) {
            try {
                // A frame with vertical lines covers both rows from column 1 through the comment
                // column. A second line on the upper row spans lap columns 6 to 5 + LapSuu.
                ExcelFile.Line( ExcelRow, 1, ExcelRow + 1, 5 + LapSuu + 1, ExcelBaseClass.MyLinePosition.FreamAndVertical );
                ExcelFile.Line( ExcelRow, 6, ExcelRow, 5 + this.LapSuu );
            } catch(Exception ex) {
                throw ex;
            }
        }
    }
}
