/*
 * Builds the road race-walk program list as Excel sheets, with one table per round and group.
 * EXECUTE first loads the competitors, which also sets SyumokuKbn and KirokuKbn, and then the lap
 * list. It fixes the column layout in MyHyoCol and picks one of three output paths by
 * PrintingFormFLG. Each path splits the competitors by distinct ROUNDNO/KUMINO, filters the shared
 * view and calls two helpers: Output_Header draws split-time rows for historical records, and
 * Output_Main draws two-row competitor blocks. The rows they return set the print area and page
 * breaks, and mRecordingUnits must exist throughout because Output_Header converts records through
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	internal class C060701EXECUTE : C060101EXECUTE
	{
		/// <summary>
		/// With LapStart 7, Output_Header widens RightEnd to at least 17: 3 laps give RightEnd 10,
		/// which is raised to 17, while 12 laps give 19, which stays.
		/// </summary>
		protected const int LowLineLapSu = 10;//:最低限、10ラップ表示可能とする

		/// <summary>
		/// Column positions of the table. Being a struct, each output method gets its own copy, and
		/// only Output_Header's ref parameter carries the widened RightEnd back into that caller's
		/// copy for SetPrintArea.
		/// </summary>
		protected struct MyHyoCol
		{
			internal int RightEnd;
			internal int LapTitle;
			internal int LapStart;
		}

		/// <summary>
		/// SQL_RoadKyogisya must run before anything reads SyumokuKbn or KirokuKbn, since it fills
		/// them. If PrintingFormFLG matches none of the three cases, nothing is output.
		/// </summary>
		internal void EXECUTE( )
		{
			try {
				// 共通クラスの初期化
				mRecordingUnits = new Common.Xml.RecordingUnits( );

				//-----------------------------------------------------------------------------------
				// ＳＱＬ文実行結果取得
				//-----------------------------------------------------------------------------------
				// 道路競技者情報
				DataView RoadKyogisyaView = SQL_RoadKyogisya( );
				// ラップ情報
				DataView LapView = SQL_LapList( );

				// 表の列
				MyHyoCol MyCol;
				// 表の右端
				MyCol.RightEnd = LapView.Count + 7;
				// ラップの列
				MyCol.LapTitle = 4;
				// LapStart 7 is the first column after the six fixed columns Output_Main writes,
				// so RightEnd equals its ｺﾒﾝﾄ column: with 5 laps the laps fill columns 7 to 11
				// and the comment lands in 12 = 5 + 7.
				MyCol.LapStart = 7;

				switch ( PrintingFormFLG ) {
					// カレンダ
					case BaseInfo.PrintingForm.Calendar:
						OutputCalendar( RoadKyogisyaView , LapView , MyCol );
						break;
					// 競技者別
					case BaseInfo.PrintingForm.Competition:
						OutputKyogi( RoadKyogisyaView , LapView , MyCol );
						break;
					// 全プログラムリスト
					case BaseInfo.PrintingForm.AllProgramResult:
						OutputKyogiAllProgramResult( RoadKyogisyaView , LapView , MyCol );
						break;
				}

				// 共通クラスの開放
				mRecordingUnits = null;
			} catch ( Exception ex ) {
				throw ex;
			}
		}

		/// <summary>
		/// Writes every group into one workbook at AllProgramResultSavePath, opened with the same
		/// path as source and destination, and adds one copy of the sheet at
		/// ValueAllProgramListSeetIndex per round and group.
		/// </summary>
		private void OutputKyogiAllProgramResult( DataView RoadKyogisyaView , DataView LapView , MyHyoCol MyCol )
		{
			Common.Xls.ExcelExClass cExcel = null;
			try {
				ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060701;

				string MyBookPath = System.IO.Path.Combine( AllProgramResultSavePath , AllProgramResultFileName );

				cExcel = new Common.Xls.ExcelExClass( ValueOutputFlg , MyBookPath , MyBookPath );

				cExcel.Open( );

				// ToTable(true, ...) keeps one row per distinct key combination, so the loop runs
				// once per group; competitors in round 1, groups 1 and 2 give two iterations.
				DataTable wk_DataTable = RoadKyogisyaView.ToTable( true , new String[ ] { "TAIKAINO" , "KYOGINO" , "SUBNO" , "ROUNDNO" , "KUMINO" } );

				DataView wk_DataView = new DataView( wk_DataTable );

				for( int IX = 0 ; IX < wk_DataView.Count ; IX++ ) {
					DataRow wk_DataRow = wk_DataView[ IX ].Row;
					int RoundNo = MyParse.TO_Int( wk_DataRow[ "ROUNDNO" ] );
					int KumiNo = MyParse.TO_Int( wk_DataRow[ "KUMINO" ] );
					// 初出力以降はシートコピー
					cExcel.SheetsSelect( ( int )ValueAllProgramListSeetIndex );
					// SheetCopy returns the new sheet's index, which is then selected so the
					// following writes land on the copy, not on the template.
					int myTargetIndex = cExcel.SheetCopy( ( int )ValueAllProgramListSeetIndex );
					cExcel.SheetsSelect( myTargetIndex );
					int KyogikaisaiNichiji;
					int KyogikaisaiJiji;
					// Only the returned name is used here; the two out values are not read.
					string mKyogimei = SQL_Kyogimei( out KyogikaisaiNichiji , out KyogikaisaiJiji );

					string myRoundNo = RoundNo.ToString( );
					string myKumiNo = KumiNo.ToString( );
					// KYOGINO 3, name X, round 1 and group 2 give the sheet name "3_X_R1_2組".
					cExcel.SetSheetMei( "{0}_R{1}_{2}組" , ValueKYOGINO.ToString( ) + "_" + mKyogimei , myRoundNo , myKumiNo );

					// The filter narrows the shared view to this group; it is replaced on each
					// iteration and stays set after the loop.
					RoadKyogisyaView.RowFilter = String.Format( "ROUNDNO = {0} AND KUMINO = {1}" , RoundNo , KumiNo );

					DataTable wk_DataTable2 = RoadKyogisyaView.ToTable( );
					DataView wk_DataView2 = new DataView( wk_DataTable2 );
					// ToTable copies the filtered rows, and a new DataView over the copy starts
					// unsorted, so the original sort string is reapplied to keep ResultSort's
					// order.
					wk_DataView2.Sort = RoadKyogisyaView.Sort;

					// The header is redrawn on every copied sheet. The row after the header's last
					// row, together with the end row returned by Output_Main, bounds the print
					// area and page breaks.
					int wkExcelRow = Output_Header( LapView , ref MyCol , cExcel );
					int wkExcelEno = Output_Main( wk_DataView2 , LapView , cExcel , wkExcelRow + 1 );
					wkExcelRow++;
					cExcel.SetPrintArea( 1 , wkExcelRow , wkExcelRow + 1 , 1 , wkExcelEno , MyCol.RightEnd );
					cExcel.SetPageBreakLine( SyumokuKbn , ValueSubNo , wkExcelRow + 1 , wkExcelEno );
				}

				if( ValueAllProgramResultOutputLast ) {
					for( int outindex = 28 ; outindex > 0 ; outindex-- ) {
						cExcel.DeleteSheet( outindex );
					}
				}
				// スプールの強制印字確定
				cExcel.AllSheetPrintOn( );
				cExcel.EndJob( ValueCyohyoID );
			} catch( Exception ex ) {
				// The Excel object is disposed only on failure; on success EndJob is the final
				// call.
				if( cExcel != null ) {
					cExcel.Dispose( );
				}
				cExcel = null;
				throw ex;
			}
		}

		/// <summary>
		/// Fills one workbook from the template, one sheet per round and group, and deletes
		/// template sheet 1 at the end. A save path is built only when Excel is shown and
		/// ValueExcelOutputSavePath is set (a name X gives X_プログラムリスト.xls); otherwise MyOutPath
		/// stays empty.
		/// </summary>
		private void OutputKyogi( DataView RoadKyogisyaView , DataView LapView , MyHyoCol MyCol )
		{
			Common.Xls.ExcelExClass cExcel = null;
			// スプールへ出力
			try {
				// 出力ファイル設定
				string MyOutPath = string.Empty;
				int KyogikaisaiNichiji;
				int KyogikaisaiJiji;
				// Shown in Excel (ExcelVisible) with a save folder set: the list is also saved there.
				if( ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible ){
					// ValueExcelOutputSavePathが設定されているか
					if( !string.IsNullOrEmpty( ValueExcelOutputSavePath ) ){
						var mKyogiName = SQL_Kyogimei( out KyogikaisaiNichiji, out KyogikaisaiJiji );
						mKyogiName += "_プログラムリスト.xls" ;
						MyOutPath = System.IO.Path.Combine( ValueExcelOutputSavePath , mKyogiName );
					}
				}
				// EXCEL印刷設定
				cExcel = new Common.Xls.ExcelExClass( ValueOutputFlg ,
						GetTempletePath( "\\Printing\\060701プログラムリスト（ロード競歩）.xls" ) , MyOutPath );
				// The header is written once to template sheet 1 before any copy, so each copied
				// sheet already carries it and iHeaderRow applies to all of them.
				cExcel.Open( );

				// ヘッダー出力
				int iHeaderRow = Output_Header( LapView , ref MyCol , cExcel );

				DataTable wk_DataTable = RoadKyogisyaView.ToTable( true , new string[ ] { "TAIKAINO" , "KYOGINO" , "SUBNO" , "ROUNDNO" , "KUMINO" } );
				DataView wk_DataView = new DataView( wk_DataTable );

				for( int IX = 0 ; IX < wk_DataView.Count ; IX++ ) {
					DataRow wk_DataRow = wk_DataView[ IX ].Row;
					int RoundNo = MyParse.TO_Int( wk_DataRow[ "ROUNDNO" ] );
					int KumiNo = MyParse.TO_Int( wk_DataRow[ "KUMINO" ] );

					// テンプレートシートをコピー
					int wkExcelIndex = cExcel.SheetCopy( 1 );
					// Copies always come from sheet 1, which holds the header but no competitor
					// rows.
					cExcel.SheetsSelect( wkExcelIndex );
					cExcel.SetSheetMei( "R{0}_{1}組" , RoundNo.ToString( ) , KumiNo.ToString( ) );

					RoadKyogisyaView.RowFilter = String.Format( "ROUNDNO = {0} AND KUMINO = {1}" , RoundNo , KumiNo );

					DataTable wk_DataTable2 = RoadKyogisyaView.ToTable( );
					DataView wk_DataView2 = new DataView( wk_DataTable2 );
					wk_DataView2.Sort = RoadKyogisyaView.Sort;

					// iRow restarts from iHeaderRow for each sheet because every copy has its
					// header on the same rows.
					int iRow = iHeaderRow;
					// 出力末行取得
					int wkExcelEno = Output_Main( wk_DataView2 , LapView , cExcel , iRow + 1 );
					iRow++;
					// 印刷範囲
					cExcel.SetPrintArea( 1 , iRow , iRow + 1 , 1 , wkExcelEno , MyCol.RightEnd );
					// 改ページ線の設定
					cExcel.SetPageBreakLine( SyumokuKbn , ValueSubNo , iRow + 1 , wkExcelEno );
				}

				// 不要なｼｰﾄを削除（ﾃﾝﾌﾟﾚｰﾄｼｰﾄ）
				cExcel.DeleteSheet( 1 );
				// 表印刷設定
				cExcel.AllSheetPrintOn( );
				// ﾌｧｲﾙの保存
				cExcel.EndJob( ValueCyohyoID );
			} catch( Exception ex ) {
				if( cExcel != null ) {
					cExcel.Dispose( );
				}
				cExcel = null;
				throw ex;
			}
		}

		// カレンダーデータ出力
		private void OutputCalendar( DataView RoadKyogisyaView , DataView LapView , MyHyoCol MyCol )
		{
			// Unlike the other two paths, each group gets its own workbook and print job through
			// OutputCalendarKumi, so three groups produce three jobs.
			try {
				// 競技者情報を1組単位にして再呼出し
				DataTable wk_DataTable = RoadKyogisyaView.ToTable( true , new string[ ] { "TAIKAINO" , "KYOGINO" , "SUBNO" , "ROUNDNO" , "KUMINO" } );

				DataView wk_DataView = new DataView( wk_DataTable );

				for( int IX = 0 ; IX < wk_DataView.Count ; IX++ ) {
					DataRow wk_DataRow = wk_DataView[ IX ].Row;

					int RoundNo = MyParse.TO_Int( wk_DataRow[ "ROUNDNO" ] );
					int KumiNo = MyParse.TO_Int( wk_DataRow[ "KUMINO" ] );

					RoadKyogisyaView.RowFilter = String.Format( "ROUNDNO = {0} AND KUMINO = {1}" , RoundNo , KumiNo );

					DataTable wk_DataTable2 = RoadKyogisyaView.ToTable( );
					DataView wk_DataView2 = new DataView( wk_DataTable2 );
					wk_DataView2.Sort = RoadKyogisyaView.Sort;

					OutputCalendarKumi( KumiNo , wk_DataView2 , LapView , MyCol );
				}
			} catch( Exception ex ) {
				throw ex;
			}
		}

		/// <summary>
		/// Opens a fresh workbook from the template and names its only written sheet after the
		/// group (group 2 gives 2組). It draws the table via OutputKumi and then ends the job with
		/// ValueCyohyoID.
		/// </summary>
		private void OutputCalendarKumi( int KumiNo , DataView RoadKyogisyaView , DataView LapView , MyHyoCol MyCol )
		{
			Common.Xls.ExcelExClass ExcelFile = null;
			try {
				ExcelFile = new Common.Xls.ExcelExClass( ValueOutputFlg ,
													  GetTempletePath( "\\Printing\\060701プログラムリスト（ロード競歩）.xls" ) , GetOutPath( "\\Printing\\060701プログラムリスト（ロード競歩）.xls" ) );
				ExcelFile.Open( );

				// シート名
				ExcelFile.SetSheetMei( "{0}組" , KumiNo.ToString( ) );

				OutputKumi( RoadKyogisyaView , LapView , MyCol , ExcelFile );
				ExcelFile.AllSheetPrintOn( );
				ExcelFile.EndJob( ValueCyohyoID );
			} catch( Exception ex ) {
				if( ExcelFile != null ) {
					ExcelFile.Dispose( );
				}
				ExcelFile = null;
				throw ex;
			}
		}

		private void OutputKumi( DataView RoadKyogisyaView , DataView LapView , MyHyoCol MyCol , Common.Xls.ExcelExClass ExcelFile )
		{
			try {
				// ヘッダー出力
				int iRow = Output_Header( LapView , ref MyCol , ExcelFile );

				// メイン出力
				int iSEiRow = iRow + 1;
				// Output_Main returns the row after the last competitor block, which becomes the
				// end row of the print area and page breaks.
				iSEiRow = Output_Main( RoadKyogisyaView , LapView , ExcelFile , iSEiRow );

				// 印刷範囲
				iRow++;
				ExcelFile.SetPrintArea( 1 , iRow , iRow + 1 , 1 , iSEiRow , MyCol.RightEnd );

				// 改ページ線の設定
				ExcelFile.SetPageBreakLine( SyumokuKbn , ValueSubNo , iRow + 1 , iSEiRow );
			} catch( Exception ex ) {
				throw ex;
			}
		}

		/// <summary>
		/// Draws the measurement header through the overload that takes the right end, then a
		/// split-time table: one row of lap names and one row per historical record from
		/// SQL_Rekidai. Returns the row after the last record row; if the overload returns 5, lap
		/// names go on row 6, two records fill rows 7 and 8, and 9 is returned.
		/// </summary>
		protected int Output_Header( DataView LapView , ref MyHyoCol MyCol , Common.Xls.ExcelExClass ExcelFile )
		{
			try {
				// The widened value is written back through ref, so the caller's later
				// SetPrintArea uses it.
				if ( MyCol.RightEnd < MyCol.LapStart + LowLineLapSu ) {
					MyCol.RightEnd = MyCol.LapStart + LowLineLapSu;
				}

				// ヘッダー出力（計測情報）
				int iRow = Output_Header( MyCol.RightEnd , ExcelFile );

				List<string> As_RekidaiTitle;
				List<BaseExecute.Rekidai> MyRekidai;
				SQL_Rekidai( SyumokuKbn , KirokuKbn , out As_RekidaiTitle , out MyRekidai );
				iRow++;
				// レコード／ラップ情報出力
				int iMeiMax = LapView.Count;
				int iLineRow = MyRekidai.Count;
				DataRow MyRow;
				Hashtable LapColTable = new Hashtable( );

				// Frames span the lap-name row plus one row per record. The title block covers
				// columns LapTitle to LapStart - 1 (4 to 6), and the lap grid has one column per
				// lap from LapStart.
				ExcelFile.Line( iRow , MyCol.LapTitle , iRow + iLineRow , MyCol.LapStart - 1 , Common.Xls.ExcelBaseClass.MyLinePosition.FreamAndHorizontal );
				ExcelFile.Line( iRow , MyCol.LapStart , iRow + iLineRow , MyCol.LapStart + iMeiMax - 1 , Common.Xls.ExcelBaseClass.MyLinePosition.All );
				ExcelFile.Write( iRow , MyCol.LapTitle , "ｽﾌﾟﾘｯﾄﾀｲﾑ" );
				for ( int IX = 0 ; IX < iMeiMax ; IX++ ) {
					MyRow = LapView[ IX ].Row;
					string LapMei = MyParse.TO_Char( MyRow[ "LAPMEI" ] );
					int ExcelColW = MyCol.LapStart + IX;
					ExcelFile.Write( iRow , ExcelColW , LapMei );
					int LapNo = MyParse.TO_Int( MyRow[ "LAPNO" ] );
					// LapColTable maps LAPNO to its sheet column so record laps can be placed by
					// number; Hashtable.Add throws ArgumentException if LapView holds the same
					// LAPNO twice.
					LapColTable.Add( LapNo , ExcelColW );
				}

				iRow++;
				foreach ( BaseExecute.Rekidai MyRekidaiItem in MyRekidai ) {
					int RekidaiNo = MyRekidaiItem.NO;
					int iKirokuFLG = MyRekidaiItem.KirokuFLG;
					ExcelFile.Write( iRow , MyCol.LapTitle , MyRekidaiItem.Title );

					SQL_SELa715 MyRekidaiLap = SQL_RekidaiLap( RekidaiNo );

					for ( int JX = 0 ; JX < MyRekidaiLap.Items.Length ; JX++ ) {
						SQL_SELa715Unit MyRekidaiLapRow = MyRekidaiLap[ JX ];
						int LapNo = MyRekidaiLapRow.LAPNO;
						// A record lap whose LAPNO is not in the lap list has no column and is
						// skipped; lap columns with no matching record lap stay blank.
						if ( LapColTable.Contains( LapNo ) ) {
							Decimal Kiroku = MyRekidaiLapRow.KIROKU;
							int ExcelColW = MyParse.TO_Int( LapColTable[ LapNo ] );
							ExcelFile.Write( iRow , ExcelColW , mRecordingUnits.ConvertDisplay( KirokuKbn , Kiroku , SyumokuKbn , iKirokuFLG ) );
						}
					}
					iRow++;
				}
				return iRow;
			} catch( Exception ex ) {
				throw ex;
			}
		}

		// メインデータ出力
		private int Output_Main( DataView RoadKyogisyaView , DataView LapView , Common.Xls.ExcelExClass ExcelFile , int iRow )
		{
			// Each competitor takes two rows under one header row: the upper row holds kana, 所属地
			// and the split cells, and the lower row holds the order, bib number, name and 所属. A
			// header on row 10 with 3 competitors fills rows 11 to 16, the frame ends at 16, and
			// 17 is returned.
			try {
				int iMeiMax = RoadKyogisyaView.Count;
				int iItemM = LapView.Count;

				string mWk;
				int frameEndRow;
				bool EmpFlg = false;

				if ( iMeiMax <= 0 ) {
					EmpFlg = true;
					// With no competitors, or a single row whose LANE converts to Int32.MinValue,
					// an empty form of LaneMax two-row blocks is drawn instead.
					frameEndRow = iRow + LaneMax * 2;   // 種目毎の最大レーン数
				} else if ( iMeiMax <= 1 && MyParse.TO_Int( RoadKyogisyaView[ 0 ].Row[ "LANE" ] ) == System.Int32.MinValue ) {
					EmpFlg = true;
					frameEndRow = iRow + LaneMax * 2;   // 種目毎の最大レーン数
				} else {
					frameEndRow = iRow + iMeiMax * 2;   // 種目毎の最大レーン数
				}

				// The frame covers columns 1 to 7 + lap count, which is the ｺﾒﾝﾄ column written
				// below.
				ExcelFile.Line( iRow , 1 , frameEndRow , 7 + iItemM , Common.Xls.ExcelBaseClass.MyLinePosition.FreamAndVertical );//枠線追加

				int ExcelCol = 1;
				ExcelFile.Write( iRow , ExcelCol++ , "番号" );
				ExcelFile.Write( iRow , ExcelCol++ , "ﾅﾝﾊﾞｰ" );
				mWk = IniCov.Write_ShimeiTitle( );
				ExcelFile.Write( iRow , ExcelCol++ , mWk );
				mWk = string.Empty;
				// The line break puts 所属地 above 所属, matching the data rows, where
				// KOJINSYOZOKUTIMEI sits on the upper row and SYOZOKUMEI on the lower.
				if ( IniCov.Visible_Syozokuchi ) {
					mWk += "所属地";
				}
				mWk += "\n";
				if ( IniCov.Visible_Syozoku ) {
					mWk += "所\u3000属";
				}
				ExcelFile.Write( iRow , ExcelCol++ , mWk );
				ExcelFile.Write( iRow , ExcelCol++ , "順位" );
				ExcelFile.Write( iRow , ExcelCol++ , "記録" );

				// Start and End bracket the lap columns, 7 to 6 + lap count, for the split line
				// drawn under each competitor's upper row.
				int Start = ExcelCol;
				for ( int IX = 0 ; IX < iItemM ; IX++ ) {
					mWk = MyParse.TO_Char( LapView[ IX ].Row[ "LAPMEI" ] );
					ExcelFile.Write( iRow , ExcelCol++ , mWk );
				}
				int End = ExcelCol - 1;
				ExcelFile.Write( iRow , ExcelCol , "ｺﾒﾝﾄ" );

				ExcelFile.Line( iRow , 1 , iRow , ExcelCol );

				iRow++;

				int ExcelColMax = ExcelCol;
				int Tate;

				// The empty form numbers its blocks 1 to LaneMax on their lower rows, draws a line
				// under each, and returns the row after the last block.
				if ( EmpFlg == true ) {
					for ( Tate = 1 ; Tate <= LaneMax ; Tate++ ) {
						ExcelFile.Write( iRow + 1 , 1 , Tate.ToString( ) );
						ExcelFile.Line( iRow + 1 , 1 , iRow + 1 , ExcelColMax );
						iRow += 2;
					}
					return iRow;
				}
				ExcelCol = 1;
				DataRow Row;
				// The running number is the position in the sorted view, not a lane.
				for ( Tate = 0 ; Tate < RoadKyogisyaView.Count ; Tate++ ) {
					Row = RoadKyogisyaView[ Tate ].Row;
					ExcelCol = 1;
					ExcelFile.Write( iRow + 1 , ExcelCol++ , ( Tate + 1 ).ToString( ) );
					ExcelFile.Write( iRow + 1 , ExcelCol++ , Write_KyogisyaNumber( MyParse.TO_Char( Row[ "NUMBER1" ] ) , MyParse.TO_Int( Row[ "NUMBER2" ] ) ) );
					ExcelFile.Write( iRow , ExcelCol , MyParse.TO_Char( Row[ "KYOGISYAKANA" ] ) );
					ExcelFile.Write( iRow + 1 , ExcelCol++ , IniCov.Write_Shimei( MyParse.TO_Char( Row[ "KYOGISYAMEI" ] ) , MyParse.TO_Char( Row[ "GAKUNEN" ] ) , MyParse.TO_Char( Row[ "SEINEN" ] ) ) );
					if ( IniCov.Visible_Syozokuchi ) {
						ExcelFile.Write( iRow , ExcelCol , MyParse.TO_Char( Row[ "KOJINSYOZOKUTIMEI" ] ) );
					}
					if ( IniCov.Visible_Syozoku ) {
						ExcelFile.Write( iRow + 1 , ExcelCol , MyParse.TO_Char( Row[ "SYOZOKUMEI" ] ) );
					}
					ExcelCol++;
					// Under the upper row only the split cells are underlined, while the
					// full-width line under the lower row closes the block.
					ExcelFile.Line( iRow , Start , iRow , End );

					iRow++;
					ExcelFile.Line( iRow , 1 , iRow , ExcelColMax );
					iRow++;
				}
				return iRow;
			} catch( Exception ex ) {
				throw ex;
			}
		}

		// 道路競技者情報取得
		protected DataView SQL_RoadKyogisya( )
		{
			try {
				SQL_SELa70fParameters MyParam = new SQL_SELa70fParameters( );
				MyParam.TAIKAINO = ValueTAIKAINO;
				MyParam.KYOGINO = ValueKYOGINO;
				MyParam.SUBNO = ValueSubNo;
				SQL_SELa70f MyResult = PrintForPrinting.ExecuteSQL_SELa70f( MyParam );

				// Fills the shared SyumokuKbn and KirokuKbn through SQL_Kyogimei's out parameters;
				// the later sort, header, record conversion and page-break calls read them.
				SQL_Kyogimei( out SyumokuKbn , out KirokuKbn );

				Common.ResultSort MySort = new Common.ResultSort( ValueSortID );
				DataView MyView = MySort.PrintProgramListSort( SyumokuKbn , MyResult.ResultSet.Tables[ 0 ] );
				MyView.RowFilter = ValueRowFilter0;
				DataTable MyTable = MyView.ToTable( );
				// The filtered rows are copied, and the sort string is reapplied because a new
				// DataView starts unsorted.
				DataView RetView = new DataView( MyTable );
				RetView.Sort = MyView.Sort;
				return RetView;
			} catch( Exception ex ) {
				throw ex;
			}
		}

		// ラップ情報取得
		protected DataView SQL_LapList( )
		{
			try {
				SQL_SELa707Parameters MyParam = new SQL_SELa707Parameters( );
				MyParam.TAIKAINO = ValueTAIKAINO;
				MyParam.KYOGINO = ValueKYOGINO;
				SQL_SELa707 MyResult = PrintForPrinting.ExecuteSQL_SELa707( MyParam );
				DataView RetView = new DataView( MyResult.ResultSet.Tables[ 0 ] );
				// Sorting by ID fixes the lap order; Output_Header and Output_Main both read
				// LapView by index, so their lap columns line up.
				RetView.Sort = "ID";
				return RetView;
			} catch( Exception ex ) {
				throw ex;
			}
		}

		// 歴代ラップ情報取得
		private SQL_SELa715 SQL_RekidaiLap( int RekidaiNo )
		{
			// Returns the lap rows stored for one historical record in this meet; Output_Header
			// keeps only those matching its lap columns.
			try {
				SQL_SELa715Parameters MyParam = new SQL_SELa715Parameters( );
				MyParam.TAIKAINO = ValueTAIKAINO;
				MyParam.REKIDAINO = RekidaiNo;
				SQL_SELa715 MyResult = PrintForPrinting.ExecuteSQL_SELa715( MyParam );
				return MyResult;
			} catch( Exception ex ) {
				throw ex;
			}
		}
	}
}
