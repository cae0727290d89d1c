/*
 * Builds the combined-event overall sheet in an Excel workbook from the competitor table, the
 * per-event table and the official-record tables in ValueDataSet. The sheet is either a program
 * list or a result list. Execute opens the workbook and decides the list type from the first
 * competitor row. It then calls OutputHeader, OutputMeisai (which writes the column titles through
 * OutputMeisaiHeader and OutputMeisaiHeaderShumoku) and, for result lists only, OutputKouninInf,
 * each handing the next free Excel row to the next step. The event-to-column map m_htbSyumoku and
 * the total column m_intRightEndCol are filled while the titles are written and read while
 * competitor rows are written, so the titles must come first. Comment text comes from m_ccvObj,
 * which Execute builds and extends before any output starts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.UtilityEfml.Common;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.UtilityEfml.MixedTotal
{
    /// <summary>
    /// Report class for one combined event, driven through Execute; it reads its input through
    /// ValueDataSet, ValueTAIKAINO, ValueKYOGINO, ValueSubNo and the related Value members.
    /// </summary>
    internal class C120101EXECUTE : BaseInfo
    {
        //データセット内[0]はテーブル[0]であり、[1]はテーブル[1]である。
        private const int CS_DATASET_INDEX_KYOUGISHA = 0; 　　
        /// <summary>
        /// Table 1 has one row per competitor per event. OutputMeisai filters it by KYOGISYANO, and
        /// OutputMeisaiHeaderShumoku takes its distinct events for the column titles.
        /// </summary>
        private const int CS_DATASET_INDEX_KOBETSU = 1; 　　
        /// <summary>
        /// Table 2 has the per-competitor official-record score rows (TOKUTEN, KOUNINKIROKU_FLAG,
        /// REKIDAI_COMMENT) that OutputKouninInf prints. Execute only calls that method when the
        /// set has more than two tables.
        /// </summary>
        private const int CS_DATASET_INDEX_KOUNINTOKUTEN = 2; 　　
        /// <summary>
        /// Table 3 has the per-event rows behind each official record; OutputKouninInf looks them
        /// up by KYOGISYANO.
        /// </summary>
        private const int CS_DATASET_INDEX_KOUNINKOBETSU = 3;
        

     　　//プログラムリストフラグ
        private const int CS_PROGRAMLIST_HIDECOLUM_INDEX = 1; 　　 //プログラムリスト
        /// <summary>
        /// Column 18 holds the rank title written by OutputMeisaiHeader. Execute sets its width to
        /// 0 for a result list, while column 1 is the one set to width 0 for a program list.
        /// </summary>
        private const int CS_RESULTLIST_HIDECOLUM_INDEX = 18; 　  //リザルトリスト

        /// <summary>
        /// 競技者が１ページ最大で占有する行数
        /// </summary>
        private const int CS_1KYOUGISHA_USE_ROWCOUNT = 3; 

        /// <summary>
        /// 1ページに印刷できる競技者の数
        /// </summary>
        private const int CS_KYOUGISHA_ON_1PAGE = 22; 

        /// <summary>競技者NO</summary>
        private const int CS_OUTPUT_COLUM_INDEX_NO_VALUE = 2; 

        ///<summary>競技者名</summary>
        private const int CS_OUTPUT_COLUM_INDEX_KYOGISHAMEI = 3; 

        ///<summary>総合得点</summary>
        private const int CS_OUTPUT_COLUM_INDEX_SOUGOUTOKUTEN_VALUE = 5; 

        ///<summary>種目名・内容</summary>
        private const int CS_OUTPUT_COLUM_INDEX_SHMOKUMEI_NAIYOU = 8;

        ///<summary>最大行番号</summary>
        private const int CS_MAX_COLUMN_INDEX = 11; 

        /// <summary>
        /// Prefix of the official-best score line. Its trailing spaces separate it from the
        /// left-padded score, and the English path trims them before translating.
        /// </summary>
        private const string CS_KOUNIN_TITLE_KOUNIN_KIROKU = "公認最高   ";
        /// <summary>
        /// Replaces the whole score line when a competitor's KOUNINKIROKU_FLAG is false.
        /// </summary>
        private const string CS_KOUNIN_TITLE_KOUNIN_KIROKU_NASHI = "公認記録無し";

        /// <summary>
        /// Created anew in OutputHeader and again in OutputMeisaiHeader. OutputMeisai reads
        /// Write_Shimei2 from it, so the competitor rows depend on the header code having run
        /// first.
        /// </summary>
        private Common.IniConvert m_icvObj; //ユーティリティーＩＮＩコンバートクラス

        /// <summary>
        /// Maps each SYUMOKUNO to the Excel column of its results, starting at 7 in the order the
        /// events appear in the header. OutputMeisaiHeaderShumoku fills it and OutputMeisai reads
        /// it for every event cell.
        /// </summary>
        private System.Collections.Hashtable m_htbSyumoku = new System.Collections.Hashtable(); //エクセルシートデータ格納用ハッシュテーブル

        /// <summary>
        /// Built in Execute before any output and set to null in Execute's finally block, so the
        /// comment conversions below only work inside an Execute call.
        /// </summary>
        private Common.CommentCollection m_ccvObj; //コメントクラス

        /// <summary>
        /// Supplies the rank display text and the out flag that OutputMeisai passes to every
        /// CovRyaku call for the same competitor.
        /// </summary>
        private Common.XmlCovert m_xcvObj; //記録クラス

        /// <summary>
        /// Both names come from the tournament query in OutputHeader and are printed at the top
        /// right only when Visible_PrintReferee is set.
        /// </summary>
        private string m_strSinpan_Konsei = string.Empty; //審判長名
        private string m_strSinpan_Kiroku = string.Empty; //記録主任名

        /// <summary>
        /// Event name chosen in OutputHeader, using the English name when there is one for English
        /// output. Execute puts it into the sheet name, so OutputHeader has to run before
        /// SetSheetMei.
        /// </summary>
        private string m_AllProResult_SheetMei = string.Empty; //総合シート名保存用
        
        //整形済み大会詳細
        private TaikaiSyosaiText m_strtTaikaiInfFrame; //大会詳細用フレーム用構造体

        /// <summary>
        /// フレーム用構造体(大会詳細の文章を印刷するため、窓枠の機能がついたテキストボックスを作りたい)
        /// </summary>
        struct TaikaiSyosaiText
        {
            /// <summary>
            /// PosY, PosX, Width and Height go straight to AddCommentBox. If any PrivateProFile
            /// value fails to convert, all four fall back to 15, 60, 392 and 100.
            /// </summary>
            public float PosY;     //フレーム上端部
            public float PosX;     //フレーム左端部
            public int Width;      //フレームの幅
            public int Height;     //フレームの高さ
            /// <summary>
            /// Set to 9 in both branches and copied into OutputHeader's row variable, which is set
            /// to 8 again before that method returns.
            /// </summary>
            public int AfterRow;   //印刷設定～列の設定
        }

        /// <summary>
        /// Competitor count from table 0. Each competitor uses three rows, so the data block spans
        /// three times this value.
        /// </summary>
        private int m_intMainMaxRow;    //最大行数
        /// <summary>
        /// Number of distinct events in the header. Fewer than 10 puts the total column at 17.
        /// </summary>
        private int m_intKyogiMaxRow;   //競技の数
        /// <summary>
        /// Column of the total score; the comment goes two columns to its right. It is 17 for up to
        /// 10 events and 7 plus the event count for more, e.g. 12 events give column 19.
        /// </summary>
        private int m_intRightEndCol; //種目列開始位置以降の一番右側の列
		#region コンストラクタ

		/// <summary>
		/// ユーティリティ.90214　混成総合成績表
		/// </summary>
		public C120101EXECUTE()
		{

		}

		#endregion

		#region プライベートメソッド

		/// <summary>
		/// 帳票の印刷処理を行います。
		/// </summary>
        internal void Execute()
        {
            // Assigned in whichever branch runs; the catch block disposes it only if it was
            // created.
            ExcelExClass exlExcelFile = null;                        //エクセル制御クラス
            DataView dtvParamView = null;                            //プログラムリストの判定用DataView
            // Starts as a program list and becomes false when the first competitor row shows a
            // score or a negative qualifying record.
            bool blnProgramListChk = true;                           //プログラムリスト判定用フラグ (false : リザルトリスト時)
            int intTokuten = 0;
            int intRecordfinal = 0;
            // Holds 8 after OutputHeader, then 12 (the column-title row) by the time it reaches
            // SetPrintEndSetting.
            int ValueHeaderLastRow = 0;                              //ヘッダー最終行番号
            int intParamOutputRow = 0;

            //混成総合リストのデータ取得用
            SQL_SELa804 dtbl;
            // Runs before the try block, while no workbook exists yet. Its first table is the
            // source of the comment list built below.
            dtbl = PrintForMixedTotal.ExecuteSQL_SELa804();

            try
            {
                //各クラスの生成->動的に行う

                m_xcvObj = new Common.XmlCovert();   //記録クラスのインスタンス生成
                m_ccvObj = new Common.CommentCollection();   //コメントクラスのインスタンス生成

                //コメントSQL実行
                m_ccvObj.GetCommentTable(dtbl.ResultSet.Tables[0]);

                // The added NM comment takes the number one above this, 99999906.
                int intMainRecordComment = 99999905;    //主記録なしコメントの印刷番号
                int intAddCommentID = intMainRecordComment + 1;

                // Takes PRINTNO from the last row of CommentInf as the current maximum, so it
                // relies on the comment list having at least one row.
                int intAddCommentPrintNo = Convert.ToInt32(m_ccvObj.CommentInf[m_ccvObj.CommentInf.Count - 1]["PRINTNO"].ToString()); //印刷番号の最大値
                // Places the new comment after all existing ones, e.g. a last PRINTNO of 12 gives
                // 13.
                int intNextCommentPrintNo = intAddCommentPrintNo + 1;  //次の印刷番号(追加コメント用)

                //追加コメント
                m_ccvObj.CommentInf.AllowNew = true;
                // Adds a fixed "記録なし" row with abbreviation NM and MYATTA 0 so that later lookups
                // through m_ccvObj can find it. EndEdit commits the row to the view.
                System.Data.DataRowView dtrwView = m_ccvObj.CommentInf.AddNew();
                dtrwView["COMMENTNO"] = intAddCommentID;
                dtrwView["COMMENTRYAKU"] = "NM";
                dtrwView["COMMENTMEI"] = "記録なし";
                dtrwView["PRINTNO"] = intNextCommentPrintNo; //後に任意の印刷番号を生成する
                dtrwView["MYATTA"] = 0;
                dtrwView.EndEdit();

                //エクセルファイルの設定
                #region エクセルファイル生成
                if (!string.IsNullOrEmpty(AllProgramResultFileName)) //プログラムリスト又はリザルトリスト
                {
                    // Used as both the template path and the output path, so the copied sheet is
                    // saved back into the same workbook.
                    string strAllProgramResultPath = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);

                    //EXLｸﾗｽのインスタンス生成
                    exlExcelFile = new ExcelExClass(ValueOutputFlg, strAllProgramResultPath, strAllProgramResultPath);
                    exlExcelFile.Open();
                    // Same list-type test as in the other branch and in OutputMeisai. A
                    // non-negative TOKUTEN or a negative SHIKAKU_KIROKU on the first row means
                    // results exist. With no competitor rows the flag stays a program list.
                    dtvParamView = new DataView(ValueDataSet.Tables[CS_DATASET_INDEX_KYOUGISHA]);
                    if (dtvParamView.Count > 0)
                    {
                        intTokuten = MyParse.TO_Int(dtvParamView[0]["TOKUTEN"]);
                        intRecordfinal = MyParse.TO_Int(dtvParamView[0]["SHIKAKU_KIROKU"]);

                        // For example, TOKUTEN 0 with SHIKAKU_KIROKU 5 gives a result list, while
                        // TOKUTEN -1 with SHIKAKU_KIROKU 5 stays a program list.
                        if (intRecordfinal < 0 || 0 <= intTokuten)
                            blnProgramListChk = false; //リザルトリスト
                    }

                    // Copies template sheet 28 for the all-program flag and sheet 35 otherwise.
                    // The number SheetCopy returns is the sheet selected next.
                    int intSheetMaxNo;
                    if (ValueOutputFlg == prFlgItem.AllProgram)
                        intSheetMaxNo = exlExcelFile.SheetCopy(28); //ProgramList混成
                    else
                        intSheetMaxNo = exlExcelFile.SheetCopy(35); //ResultList混成

                    //Book毎にあるSheetからのPrintDataをAcriveSheetを選択
                    exlExcelFile.SheetsSelect(intSheetMaxNo);
                    // A width of zero hides the column: column 1 for a program list, column 18 for
                    // a result list.
                    if (blnProgramListChk)
                        exlExcelFile.ColumnWidthChange(CS_PROGRAMLIST_HIDECOLUM_INDEX, 0); //プログラムリストなら順位列非表示
                    else
                        exlExcelFile.ColumnWidthChange(CS_RESULTLIST_HIDECOLUM_INDEX, 0); //リザルトリストなら順位表示

                    // Must come before SetSheetMei because it sets m_AllProResult_SheetMei. It
                    // always returns 8.
                    ValueHeaderLastRow = OutputHeader(exlExcelFile, blnProgramListChk);

                    //英語陸協でない場合は
                    if (IsEnglishResult() == false)
                    {
                        // The sheet name is the event number, an underscore, the event name and a
                        // suffix, e.g. event 3 gives "3_<event name> 総合", or "Summary" for English
                        // output.
                        exlExcelFile.SetSheetMei("{0}_{1} {2}", new string[] { ValueKYOGINO.ToString(), m_AllProResult_SheetMei, "総合" });
                    }
                    else
                    {
                        exlExcelFile.SetSheetMei("{0}_{1} {2}", new string[] { ValueKYOGINO.ToString(), m_AllProResult_SheetMei, "Summary" });
                    }
                    
                    //１項目目の出力
                    intParamOutputRow = OutputMeisai(ValueHeaderLastRow, exlExcelFile, ref blnProgramListChk);
                    //公認記録の出力(プログラムリスト以外)
                    if (!blnProgramListChk && ValueDataSet.Tables.Count > 2)
                        intParamOutputRow = OutputKouninInf(ValueHeaderLastRow, intParamOutputRow, exlExcelFile);

                    //記録なしコメントの出力
                    if (blnProgramListChk == true)
                    {
                        // A program list gets an empty left footer.
                        exlExcelFile.PageLeftFooder(string.Empty);
                    }
                    else
                    {
                        // &09 is the Excel footer code for 9-point text. It is followed by the
                        // comment text produced by m_ccvObj.
                        exlExcelFile.PageLeftFooder("&09" + m_ccvObj.FooterText());
                    }

                    // 8 + 4 = 12, the row on which OutputMeisaiHeader writes the column titles.
                    ValueHeaderLastRow = ValueHeaderLastRow + 4;
               
                    // Runs after all rows are written because the print area and page breaks need
                    // the final row.
                    SetPrintEndSetting(ValueHeaderLastRow, intParamOutputRow, exlExcelFile);

                    // Last call on the workbook in this branch, given the report, tournament,
                    // event and sub numbers.
                    exlExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo);
                }
                else
                {
                    //日本語のみ対応
                    //プログラムリスト又はリザルトリスト
                    exlExcelFile = new ExcelExClass(
                        ValueOutputFlg,//処理フラグ
                        GetTempletePath("\\MixedTotal\\120101リザルトリスト(混成).xls"),//エクセル用テンプレートのフルパス
                        GetOutPath("\\MixedTotal\\120101リザルトリスト(混成).xls")
                        );
                    //ファイルのオープン
                    exlExcelFile.Open();

                    //Book毎にあるSheetからのPrintDataをAcriveSheetを選択
                    exlExcelFile.SheetsSelect(1);
                    // This branch opens the Japanese template and fills its sheet 1 without
                    // copying or renaming it. The list-type test below repeats the one in the
                    // other branch.
                    dtvParamView = new DataView(ValueDataSet.Tables[CS_DATASET_INDEX_KYOUGISHA]);

                    if (dtvParamView.Count > 0)
                    {
                        intTokuten = MyParse.TO_Int(dtvParamView[0]["TOKUTEN"]);
                        intRecordfinal = MyParse.TO_Int(dtvParamView[0]["SHIKAKU_KIROKU"]);

                        if (intRecordfinal < 0 || 0 <= intTokuten)
                            blnProgramListChk = false; //リザルトリスト
                    }

                    if (blnProgramListChk)
                        exlExcelFile.ColumnWidthChange(CS_PROGRAMLIST_HIDECOLUM_INDEX, 0); //プログラムリストなら順位列非表示
                    else
                        exlExcelFile.ColumnWidthChange(CS_RESULTLIST_HIDECOLUM_INDEX, 0); //リザルトリストなら順位表示
                    // Same order as the other branch: header, competitor rows, official records,
                    // footer, print settings.
                    ValueHeaderLastRow = OutputHeader(exlExcelFile, blnProgramListChk);
                    //順位の出力
                    intParamOutputRow = OutputMeisai(ValueHeaderLastRow, exlExcelFile, ref blnProgramListChk);
                   
                    //公認記録の出力(プログラムリスト以外)
                    if (!blnProgramListChk && ValueDataSet.Tables.Count > 2)
                        intParamOutputRow = OutputKouninInf(ValueHeaderLastRow, intParamOutputRow, exlExcelFile);

                    //記録なしコメントの出力
                    if (blnProgramListChk == true)
                    {
                        exlExcelFile.PageLeftFooder(string.Empty);
                    }
                    else
                    {
                        exlExcelFile.PageLeftFooder("&09" + m_ccvObj.FooterText());
                    }

                    // Gives 12, the column-title row, as in the other branch.
                    ValueHeaderLastRow = ValueHeaderLastRow + 4;

                    SetPrintEndSetting(ValueHeaderLastRow, intParamOutputRow, exlExcelFile);

                    exlExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo); 
                }

                #endregion
            }
            catch (Exception ex)
            {
                // On failure the workbook is disposed before the exception is rethrown. On success
                // no Dispose is called here.
                if(exlExcelFile != null)
                    exlExcelFile.Dispose();
                throw ex;
            }
            finally
            {
                //クラスの破棄
                exlExcelFile = null;
                // Clearing the comment collection ends its use, so the next Execute call builds it
                // again.
                m_ccvObj = null;
            }
        }

		/// <summary>
		/// ヘッダー部分の出力
		/// </summary>
        private int OutputHeader(
            ExcelExClass exlParamExcelFile,                             //エクセル制御クラス
                bool blnParamProgramChk)                                //プログラムリスト判定用フラグ (false : リザルトリスト)
        {
            #region ローカル変数宣言
            // Set to the frame's AfterRow when the tournament details are printed, then set to 8
            // before returning.
            int intParamRow = 2;       //大会名などが書かれる行を指す。
            // Column for the event title and for the historical-record list: 1 for a result list,
            // 2 for a program list.
            int intStartRow = 1;       //大会名などが書かれる行を指す(プログラムリスト以外)
            // Used as the row argument of Write for the historical-record list, counting down from
            // row 7.
            int colRank = 7;
            int j;
            int intTekiyaCount;
            DataTable dtParamTable = null;                           //競技データビューテーブル格納用
            DataView dtvParamView = null;                            //競技データビュー格納用
            List<string> lstTekiyaList = null;
            string strParamKyogimei = string.Empty;
            string strParamKyogimei_E = string.Empty;
            SQL_SELa801Parameters SQL_SEPmt801 = new SQL_SELa801Parameters();
            SQL_SELa802Parameters SQL_SEPmt802 = new SQL_SELa802Parameters();
            ExcelWriteFormat exwParamMergin = new ExcelWriteFormat();     //取消線形式設定クラス
            ExcelWriteFormat exwParamKyogi = new ExcelWriteFormat();      //取消線形式設定クラス
            AthleticEvents atvParamCode = new AthleticEvents();           //ＩＮＩ情報競技コードクラス
            RecordingUnits edtParamCode = new RecordingUnits();           //ＩＮＩ情報記録区分クラス
            #endregion

            try
            {
                #region 混成・選抜競技リストのの出力 - リファクタリング

                int inKyougi;

                //ヘッダー情報取得
                m_icvObj = new Common.IniConvert();               //ユーティリティＩＮＩコンバートクラス
                // Program lists shift the title and the record list one column to the right.
                if (blnParamProgramChk) intStartRow = 2;

                SQL_SEPmt801.TAIKAINO = ValueTAIKAINO;
                SQL_SEPmt801.KYOGINO = ValueKYOGINO;


                // Event name looked up by tournament and event number. An empty result throws,
                // with both numbers in the message.
                SQL_SELa801 dtbl801 = PrintForMixedTotal.ExecuteSQL_SELa801(SQL_SEPmt801);
                if (dtbl801.Items.GetLength(0) <= 0)
                {
                    Exception exc;
                    exc = new Exception("競技名を取得できませんでした。\n大会NO:(" + SQL_SEPmt801.TAIKAINO.ToString() + ")　競技NO：(" + SQL_SEPmt801.KYOGINO.ToString() + ")");
                    exc.Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.Output(BaseInfo MkInfo)";
                    throw exc;
                }

                // Title format: left aligned, 16 point, bold.
                exwParamKyogi.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                //ポイント数
                exwParamKyogi.SetFontSize = 16;
                exwParamKyogi.SetFontBold = true;
                //競技名(右)
                dtParamTable = dtbl801.ResultSet.Tables[CS_DATASET_INDEX_KYOUGISHA];
                dtvParamView = new DataView(dtParamTable);
                strParamKyogimei = MyParse.TO_Char(dtvParamView[0]["KYOGIMEI"]);
                strParamKyogimei_E = MyParse.TO_Char(dtvParamView[0]["KYOGIMEI_E"]);
                    
                //#00ADD Start
                exlParamExcelFile.SetRowHeight(1, 1, 20, exwParamKyogi);

                // English output falls back to the Japanese name when KYOGIMEI_E is empty.
                // Whichever name is printed is also kept for the sheet name.
                if (IsEnglishResult())
                {
                    if (string.IsNullOrEmpty(strParamKyogimei_E))
                    {
                        exlParamExcelFile.Write2(1, intStartRow, PrintStamp(strParamKyogimei), exwParamKyogi);
                        m_AllProResult_SheetMei = strParamKyogimei;
                    }
                    else
                    { 
                        exlParamExcelFile.Write2(1, intStartRow, PrintStamp(strParamKyogimei_E), exwParamKyogi);
                        m_AllProResult_SheetMei = strParamKyogimei_E;
                    }
                }
                else
                {
                    exlParamExcelFile.Write2(1, intStartRow, PrintStamp(strParamKyogimei), exwParamKyogi);
                    m_AllProResult_SheetMei = strParamKyogimei;
                }

                //#00ADD End

                #endregion
       
                //#00ADD Start
                
                #region 大会主審・大会記録員種目リストの出力
                //大会情報
                SQL_SEPmt802.TAIKAINO = ValueTAIKAINO;

                // Tournament details. An empty result throws before any referee names or detail
                // frame are written.
                SQL_SELa802 dtbl802 = PrintForMixedTotal.ExecuteSQL_SELa802(SQL_SEPmt802);
                
                if (dtbl802.Items.GetLength(0) <= 0)
                    throw new Exception("大会情報の取得に失敗しました。\n大会NO:" + ValueTAIKAINO) { Source = "MiteVio.DRADEBEX.UtilityEfml.MixedTotal.C120101EXECUTE.MixedTotalTitle(ExcelExClass ExcelFile)" };
                dtParamTable = dtbl802.ResultSet.Tables[CS_DATASET_INDEX_KYOUGISHA];

                dtvParamView = new DataView(dtParamTable);

                // Both names are read even when they are not printed. ToString turns a DBNull into
                // an empty string.
                m_strSinpan_Konsei = dtvParamView[0]["SINPAN_KONSEI"].ToString();
                m_strSinpan_Kiroku = dtvParamView[0]["KIROKU_SYUNIN"].ToString();
                // Referee and chief recorder go in column 19 of rows 2 and 3, right aligned at 8
                // point.
                if (m_icvObj.Visible_PrintReferee) //大会主審・大会記録員印刷
                {
                    exlParamExcelFile.Write(2, 19, "審 判 長：" + m_strSinpan_Konsei, 8, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(3, 19, "記録主任：" + m_strSinpan_Kiroku, 8, false, Excel.XlHAlign.xlHAlignRight);
                }

                //大会詳細の整形
                if (m_icvObj.Visible_TaikaiSyosai)
                {
                    try
                    {
                        // Any conversion failure, e.g. an empty or non-numeric setting, jumps to
                        // the defaults for all four values at once.
                        m_strtTaikaiInfFrame.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                        m_strtTaikaiInfFrame.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                        m_strtTaikaiInfFrame.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                        m_strtTaikaiInfFrame.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);
                        m_strtTaikaiInfFrame.AfterRow = 9;
                    }
                    catch
                    {
                        //フレームを認識できない場合の初期設定
                        m_strtTaikaiInfFrame.PosX = 60;
                        m_strtTaikaiInfFrame.PosY = 15;
                        m_strtTaikaiInfFrame.Width = 392;
                        m_strtTaikaiInfFrame.Height = 100;
                        m_strtTaikaiInfFrame.AfterRow = 9;
                    }

                    // The SYOSAI text, reshaped by GetOriginalSyousai, is placed in a text box at
                    // the frame position in 9-point ＭＳ 明朝.
                    exlParamExcelFile.AddCommentBox(
                        GetOriginalSyousai(dtvParamView[0]["SYOSAI"].ToString()), 
                        m_strtTaikaiInfFrame.PosX,
                        m_strtTaikaiInfFrame.PosY,
                        m_strtTaikaiInfFrame.Width, 
                        m_strtTaikaiInfFrame.Height,
                        "ＭＳ 明朝",
                        9);
                    intParamRow = m_strtTaikaiInfFrame.AfterRow;
                }

                //ページ印刷時刻印刷処理
                if (m_icvObj.Visible_PrintTime)
                    exlParamExcelFile.PageRightFooder();
                #endregion

                #region 歴代記録情報の出力
                exwParamMergin.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                //競技コードの取得
                inKyougi = atvParamCode.GetCode("Mixed"); //競技コード

                //記録区分コードの取得
                int inSintoku = edtParamCode.GetCode("Score");
                
                //歴代記録情報取得
                //No.26 EF/ML以外から記録タイプを分離
                if (GetRekidaiInf(inKyougi, inSintoku, out lstTekiyaList))
                {
                    // At most six entries are printed; with more, the first six are used.
                    intTekiyaCount = lstTekiyaList.Count;
                    if (lstTekiyaList.Count > 6)
                        intTekiyaCount = 6;
                    // Writes from the highest entry downward, so entry 0 lands on the topmost row.
                    // With three entries, entries 2, 1 and 0 go to rows 7, 6 and 5 in column
                    // intStartRow.
                    for (j = intTekiyaCount; j > 0; j--)
                    {
                        exlParamExcelFile.Write(colRank, intStartRow, lstTekiyaList[j - 1].ToString(), 8, false);
                        colRank = colRank - 1;
                    }
                }
                #endregion

                // Row 8 is where OutputMeisaiHeader begins its five header rows.
                intParamRow = 8;
                return intParamRow;
            }
            finally
            {
                SQL_SEPmt801 = null;
                SQL_SEPmt802 = null;
                exwParamMergin = null;
                exwParamKyogi = null;
                atvParamCode = null;
                edtParamCode = null;
            }
        }

		/// <summary>
		/// リザルトリスト部分の出力
		/// </summary>
        private int OutputMeisai(
            int intParamHeaderLastRow,                  //ヘッダー最終行番号
            ExcelExClass exlParamExcelFile,             //エクセル制御クラス
            ref bool blnParamProgramChk                 //プログラムリスト判定用フラグ (false : リザルトリスト)
            )
        {
            #region  ローカル変数宣言
            DataView dtvParamMainView = null;                        //競技者データビュー情報格納用
            DataView dtvParamSyumokuView = null;                     //種目データビュー情報格納用
            // Stays true until one of the current competitor's events prints points or an NM (0).
            // Only then is the total printed.
            bool blnParamTokutenCheck = true;                        //項目出力有り無し判定用フラグ (失格時のみ使用)
            int intParamSikkakuKiroku = 0;                           //失格記録格納用
            int intParamKyogiSyaColmCount = 0;                       //競技者数カウント用
            int intParamInJyuni = 0;                                 //入力順位カウント用
            int k = 0;                                               //カウントアップ用
            int j;
            int intParamCount;
            int intParamKirokuKbn;
            int intParamSyumokuKbn;
            int intParamKirokuFlg;
            int intParamMatch = 0;                                    //競技者により判断　     
            // Set to 1 by any DNS of the current competitor, which suppresses that competitor's
            // total.
            int intParamnCountNM = 0;                                 //記録なし用のカウント更新
            decimal dcmKirokuData;                                    //記録データ
            EventRecord evtKirokuData;                                //タイム系の記録
            string strCommentID = string.Empty;
            string strParamSakuseiKbn = string.Empty;                    //欠場時のコメント
            string strAllProgramOfCombinedEventComment = string.Empty;           //ＩＮＤＥＸ対応用のコメント格納用
            string strParamCircumferenceValue;                           //周囲記録値
            string strGazouKirokuDisplay;                                //表示用記録
            string strParamTokutenValue;                                 //得点値
            string strParamMyataCommentValue;                            //中止記録コメント 
            string strParamConvertComment;                               //変換後コメント 
            ExcelWriteFormat exwParamMergin = new ExcelWriteFormat();     //取消線形式設定クラス
            RecordingUnits edtParamCode = new RecordingUnits();           //ＩＮＩ情報記録区分クラス
            #endregion

            try
            {
                // Table 0 supplies one row per competitor in view order. Table 1 supplies their
                // event results.
                dtvParamMainView = new DataView(ValueDataSet.Tables[CS_DATASET_INDEX_KYOUGISHA]);   //競技者データビュー格納用
                dtvParamSyumokuView = new DataView(ValueDataSet.Tables[CS_DATASET_INDEX_KOBETSU]);  //種目データビュー格納用
                // Zero competitors still produce the header but no data blocks.
                m_intMainMaxRow = dtvParamMainView.Count;
                exwParamMergin.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft; //取消線設定

                if (0 < m_intMainMaxRow)
                {
                    // Repeats Execute's list-type test and writes the result back through the ref
                    // flag.
                    intParamKyogiSyaColmCount = MyParse.TO_Int(dtvParamMainView[0]["TOKUTEN"]);
                    intParamSikkakuKiroku = MyParse.TO_Int(dtvParamMainView[0]["SHIKAKU_KIROKU"]);

                    if (intParamSikkakuKiroku < 0 || 0 <= intParamKyogiSyaColmCount)
                        blnParamProgramChk = false; //リザルトリスト
                }                 
            
                //ヘッダー部の印刷
                OutputMeisaiHeader(
                    ref intParamHeaderLastRow,              //ヘッダー最終行番号
                    dtvParamSyumokuView,                 //競技者データビュー情報格納用
                    exlParamExcelFile,                      //エクセル制御クラス
                    blnParamProgramChk                      //プログラムリスト判定用フラグ (false : リザルトリスト)
                    );
                // OutputMeisaiHeader, called just above, moved the row from the value passed in (8
                // from Execute) to the title row 12 and filled the event column map. One more
                // gives 13, the first competitor row.
                intParamHeaderLastRow = intParamHeaderLastRow + 1;

                if (0 < m_intMainMaxRow)
                {                   
                    #region 競技者データ行のセル結合・罫線
                    //1行目セル結合
                    for (j = intParamHeaderLastRow + m_intMainMaxRow * 3, k = intParamHeaderLastRow; k < j; k = k + 1)
                    {
                        if (blnParamProgramChk)
                            exlParamExcelFile.MergeCellsTextFit(k, 4, k, 5, string.Empty);
                        else
                        {
                            exlParamExcelFile.MergeCellsTextFit(k, 3, k, 4, string.Empty);
   
                            exlParamExcelFile.MergeCellsTextFit(k, 5, k, 6, string.Empty);
                        }
                        //#00ADD End
                    }

                    //競技者の枠
                    exlParamExcelFile.Line(intParamHeaderLastRow, 1, intParamHeaderLastRow + m_intMainMaxRow * 3 - 1,
                                           19, ExcelExClass.MyLinePosition.FreamAndVertical);
                   
                    // Frames the column-title row just above the data.
                    exlParamExcelFile.Line(intParamHeaderLastRow - 1, 1, intParamHeaderLastRow - 1, 19, ExcelExClass.MyLinePosition.FreamAndVertical); 

                    #endregion

                    //競技者ﾃﾞｰﾀ行出力
                    for (intParamCount = 0; intParamCount < m_intMainMaxRow; intParamCount++)
                    {
                        //区切り線（中破線）
                        exlParamExcelFile.Line(intParamHeaderLastRow + 1, 7, intParamHeaderLastRow + 1, 16, ExcelExClass.MyLinePosition.Bottom, ExcelExClass.MyLineBold.B1_Hairline, ExcelExClass.MyLineStyle.Dot);

                        //区切り線（細線）
                        exlParamExcelFile.Line(intParamHeaderLastRow + 2, 1, intParamHeaderLastRow + 2, 19);

                        // Set by JyuniDisplayCov for this competitor and passed to every CovRyaku
                        // call in the block.
                        bool blnFightback;

                        //順位
                        exlParamExcelFile.Write(intParamHeaderLastRow + 1, 1,
                                                m_xcvObj.JyuniDisplayCov(
                                                MyParse.TO_Int(dtvParamMainView[intParamCount]["JYUNI"]),
                                                out blnFightback
                                                ));
                        //ナンバー
                        exlParamExcelFile.Write(intParamHeaderLastRow + 1, 2, MyParse.TO_Char(dtvParamMainView[intParamCount]["NUMBER"]));

                        //氏名(略称)
                        exlParamExcelFile.Write3(intParamHeaderLastRow, 3, MyParse.TO_Char(dtvParamMainView[intParamCount]["KYOGISYAKANA"]), exwParamMergin, 7);
                        //氏名(未満の場合は縦1列に)
                        exlParamExcelFile.Write(intParamHeaderLastRow + 1, 3, MyParse.TO_Char(dtvParamMainView[intParamCount]["KYOGISYAMEI"]));
                        // Shrinks the full name on the middle row of the block to fit its cell.
                        exlParamExcelFile.TextFit(intParamHeaderLastRow + 1, 3);                             

                        //学校年
                        strParamCircumferenceValue = m_icvObj.Write_Shimei2(
                            MyParse.TO_Char(dtvParamMainView[intParamCount]["GAKUNEN"]),
                            MyParse.TO_Char(dtvParamMainView[intParamCount]["SEINEN"])
                        );
                        // Grade and age text from Write_Shimei2 goes on the third row of the
                        // block.
                        exlParamExcelFile.Write(intParamHeaderLastRow + 2, 3, strParamCircumferenceValue);

                        // PrintSyozoku "2" hides the upper affiliation line and "3" hides the
                        // middle one; any other value prints both. Program lists use column 4,
                        // result lists column 5.
                        if (PrivateProFile.PrintSyozoku != "2")
                        {
                            //競技別記録表の場合は、競技者が処理済みになっているので
                            if (blnParamProgramChk)
                                exlParamExcelFile.Write(intParamHeaderLastRow, 4, MyParse.TO_Char(dtvParamMainView[intParamCount]["SYOZOKUTIMEI"]), 7, false, Excel.XlHAlign.xlHAlignLeft);
                            else
                                exlParamExcelFile.Write(intParamHeaderLastRow, 5, MyParse.TO_Char(dtvParamMainView[intParamCount]["SYOZOKUTIMEI"]), 7, false, Excel.XlHAlign.xlHAlignLeft);
                        }

                        if (PrivateProFile.PrintSyozoku != "3")
                        {
                            //競技別記録表の場合は、競技者が処理済みになっているので
                            if (blnParamProgramChk)
                            {
                                exlParamExcelFile.Write(intParamHeaderLastRow + 1, 4, MyParse.TO_Char(dtvParamMainView[intParamCount]["SYOZOKUMEI"]), 7, false, Excel.XlHAlign.xlHAlignLeft);
                            }
                            else
                            {
                                exlParamExcelFile.Write(intParamHeaderLastRow + 1, 5, MyParse.TO_Char(dtvParamMainView[intParamCount]["SYOZOKUMEI"]), 7, false, Excel.XlHAlign.xlHAlignLeft);
                                // Result lists also print the kana affiliation on the third row
                                // unless PrintSyozokuKana is "3".
                                if (PrivateProFile.PrintSyozokuKana != "3")
                                    exlParamExcelFile.Write(intParamHeaderLastRow + 1 + 1, 5, MyParse.TO_Char(dtvParamMainView[intParamCount]["SYOZOKUKANA"]), 7, false, Excel.XlHAlign.xlHAlignLeft);
                            }
                        }

                        //#00ADD End
                        if (blnParamProgramChk)
                        {
                            // A qualifying record is printed only when it is positive. Zero or
                            // negative values leave the cell empty.
                            intParamInJyuni = MyParse.TO_Int(dtvParamMainView[intParamCount]["SHIKAKU_KIROKU"]); //失格時 0以下    

                            if (0 < intParamInJyuni)  //資格記録の取得
                            {
                                exlParamExcelFile.Write4(intParamHeaderLastRow + 1, 6, MyParse.TO_Char(dtvParamMainView[intParamCount]["SHIKAKU_KIROKU"]), Excel.XlHAlign.xlHAlignCenter);
                            }
                        }

                        #region 競技者毎の種目記録詳細印刷
                        // Event results, points, the total and the comment are printed only for
                        // result lists.
                        if (!blnParamProgramChk)
                        {
                            // Resets the per-competitor state so that one competitor's DNS or
                            // points never carry into the next.
                            strParamSakuseiKbn = string.Empty;
                            strAllProgramOfCombinedEventComment = string.Empty;
                            intParamMatch = 0;
                            blnParamTokutenCheck = true;
                            intParamnCountNM = 0;

                            //競技者の詳細情報Dataviewをフィルタリング
                            dtvParamSyumokuView.RowFilter = null;
                            // Restricts table 1 to this competitor's events. The filter is
                            // replaced for every competitor.
                            dtvParamSyumokuView.RowFilter = "KYOGISYANO = " + MyParse.TO_Char(dtvParamMainView[intParamCount]["KYOGISYANO"]);

                            for (j = 0; j < dtvParamSyumokuView.Count; j = j + 1)
                            {
                                strGazouKirokuDisplay = string.Empty;
                                dcmKirokuData = 0;
                                intParamKirokuKbn = 0;        //何かで初期化しないとエラーになる
                                intParamSyumokuKbn = 0;
                                intParamKirokuFlg = 0;
                                // Takes the column for this event from the header map. Every
                                // SYUMOKUNO met here is in the map, because the map was built from
                                // the same table.
                                intParamMatch = (int)m_htbSyumoku[dtvParamSyumokuView[j].Row["SYUMOKUNO"]];

                                #region 種目NO毎の出力

                                //DNS時
                                if (MyParse.TO_Char(dtvParamSyumokuView[j].Row["SYUKKETU"]) == "2")
                                {
                                    // SYUKKETU "2" (DNS) writes the DNS text. On the first event
                                    // it also sends the competitor to the first comment branch
                                    // below.
                                    exlParamExcelFile.Write(intParamHeaderLastRow, intParamMatch, PrivateProFile.Comment_DNS);
                                    if (j == 0)
                                        strParamSakuseiKbn = PrivateProFile.Comment_DNS;
                                    intParamnCountNM = 1;
                                }
                                //NM時かつコメントNoがNMの場合
                                else if (MyParse.TO_Char(dtvParamSyumokuView[j].Row["SYUKKETU"]) == "3")
                                {
                                    // NM writes its text on the result row and converts the
                                    // comment number found for that text.
                                    exlParamExcelFile.Write(intParamHeaderLastRow, intParamMatch, PrivateProFile.Comment_NM);
                                    strCommentID = m_ccvObj.GetCommentNo(PrivateProFile.Comment_NM);
                                    m_ccvObj.CovRyaku(strCommentID, blnFightback);
                                }
                                //DNF時
                                else if (MyParse.TO_Char(dtvParamSyumokuView[j].Row["SYUKKETU"]) == "4")
                                {
                                    // DNF and DSQ only write their text. Their points still print
                                    // below if TOKUTEN has a value.
                                    exlParamExcelFile.Write(intParamHeaderLastRow, intParamMatch, PrivateProFile.Comment_DNF);
                                }
                                //DSQ時
                                else if (MyParse.TO_Char(dtvParamSyumokuView[j].Row["SYUKKETU"]) == "5")
                                {
                                    exlParamExcelFile.Write(intParamHeaderLastRow, intParamMatch, PrivateProFile.Comment_DSQ);
                                }
                                else
                                {
                                    //記録の取得
                                    strGazouKirokuDisplay = MyParse.TO_Char(dtvParamSyumokuView[j].Row["KIROKUKUBUN"]);
                                    // KIROKUKUBUN, SYUMOKUKUBUN and KIROKU must each parse, or the
                                    // result cell stays empty.
                                    if (int.TryParse(strGazouKirokuDisplay, out intParamKirokuKbn))
                                    {
                                        strGazouKirokuDisplay = MyParse.TO_Char(dtvParamSyumokuView[j].Row["SYUMOKUKUBUN"]);
                                        if (int.TryParse(strGazouKirokuDisplay, out intParamSyumokuKbn))
                                        {
                                            strGazouKirokuDisplay = MyParse.TO_Char(dtvParamSyumokuView[j].Row["KIROKUFLG"]);
                                            if (!int.TryParse(strGazouKirokuDisplay, out intParamKirokuFlg))
                                            {
                                                // A KIROKUFLG that does not parse counts as 0 rather
                                                // than skipping the result.
                                                intParamKirokuFlg = 0;
                                            }

                                            strGazouKirokuDisplay = MyParse.TO_Char(dtvParamSyumokuView[j].Row["KIROKU"]);
                                            if (decimal.TryParse(strGazouKirokuDisplay, out dcmKirokuData))
                                            {
                                                //トラック競技
                                                if (intParamSyumokuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code
                                                    || intParamSyumokuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindless")).Code
                                                    || intParamSyumokuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("TrackWithLap")).Code
                                                    || intParamSyumokuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("TrackLapSeparate")).Code)
                                                {
                                                    // Track events with ValueKirokuTani 1 are formatted
                                                    // by EventRecord with 3 as the second argument, and
                                                    // a zero value prints blank. Other units and all
                                                    // non-track events go through ConvertDisplay.
                                                    if (ValueKirokuTani == 1)
                                                    {
                                                        evtKirokuData = new EventRecord(dcmKirokuData);
                                                        if (evtKirokuData.Value == 0)
                                                        {
                                                            strGazouKirokuDisplay = string.Empty;
                                                        }
                                                        else
                                                        {
                                                            strGazouKirokuDisplay = evtKirokuData.ToString(intParamKirokuKbn, 3);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        strGazouKirokuDisplay = edtParamCode.ConvertDisplay(intParamKirokuKbn, dcmKirokuData, intParamSyumokuKbn, intParamKirokuFlg);
                                                    }
                                                }
                                                else
                                                {
                                                    strGazouKirokuDisplay = edtParamCode.ConvertDisplay(intParamKirokuKbn, dcmKirokuData, intParamSyumokuKbn, intParamKirokuFlg);
                                                }
                                                // Written on the first row of the block, then shrunk
                                                // to fit.
                                                exlParamExcelFile.Write(intParamHeaderLastRow, intParamMatch, strGazouKirokuDisplay);
                                                exlParamExcelFile.TextFit(intParamHeaderLastRow, intParamMatch);
                                            }
                                        }
                                    }
                                }

                                #endregion

                                // The KAZE value goes on the middle row only when SYUKKETU is
                                // below 2, so DNS, NM, DNF and DSQ rows leave it empty.
                                if (Convert.ToInt32(MyParse.TO_Char(dtvParamSyumokuView[j].Row["SYUKKETU"])) < 2)
                                {
                                    //周囲記録
                                    exlParamExcelFile.Write(intParamHeaderLastRow + 1, intParamMatch, MyParse.TO_Char(dtvParamSyumokuView[j]["KAZE"]));
                                }

                                //得点
                                strParamTokutenValue = MyParse.TO_Char(dtvParamSyumokuView[j]["TOKUTEN"]);

                                //得点値のチェック
                                if (0 < strParamTokutenValue.Length)
                                {
                                    // Points are shown in brackets on the third row, e.g. 812
                                    // prints as (812).
                                    exlParamExcelFile.Write(intParamHeaderLastRow + 2, intParamMatch, "(" + strParamTokutenValue + ")");
                                    blnParamTokutenCheck = false;
                                }
                                else if (MyParse.TO_Char(dtvParamSyumokuView[j].Row["SYUKKETU"]) == "3")
                                {
                                    // An NM without points prints (0), which still lets the total
                                    // appear.
                                    exlParamExcelFile.Write(intParamHeaderLastRow + 2, intParamMatch, "(0)");
                                    blnParamTokutenCheck = false;
                                }
                            }

                            //合計得点印刷
                            if (!blnParamTokutenCheck)
                            {
                                // A total equal to Int32.MinValue, compared as text, marks a
                                // competitor who stopped, and the total cell is left blank.
                                strParamMyataCommentValue = Int32.MinValue.ToString();
                                if (MyParse.TO_Char(dtvParamMainView[intParamCount]["TOKUTEN"]).CompareTo(strParamMyataCommentValue) == 0)
                                {
                                    //中止競技者の場合印刷なし
                                    exlParamExcelFile.Write(intParamHeaderLastRow + 1, m_intRightEndCol, string.Empty);
                                }
                                else //正常値印刷
                                {
                                    // A DNS in any of this competitor's events suppresses the
                                    // total; the counter is then reset.
                                    if (intParamnCountNM != 1)
                                        exlParamExcelFile.Write(intParamHeaderLastRow + 1, m_intRightEndCol, MyParse.TO_Char(dtvParamMainView[intParamCount]["TOKUTEN"]));
                                    intParamnCountNM = 0;
                                }
                            }

                            //混成を印刷 失格記録として出力(失格、印刷内容が記録の場合)
                            if (strParamSakuseiKbn != string.Empty)  //辞退
                            {
                                // With a DNS in the first event, the competitor's COMMENT is
                                // converted and written two columns right of the total, but only
                                // if the result is non-empty.
                                strParamConvertComment = m_ccvObj.CovRyaku(MyParse.TO_Char(dtvParamMainView[intParamCount]["COMMENT"]), blnFightback);
                                if (!string.IsNullOrEmpty(strParamConvertComment))
                                {
                                    exlParamExcelFile.Write2(intParamHeaderLastRow + 1, m_intRightEndCol + 2, strParamConvertComment, exwParamMergin);
                                }
                            }
                            else if (!string.IsNullOrEmpty(strAllProgramOfCombinedEventComment)) //アンカー
                            {
                                strParamConvertComment = m_ccvObj.CovRyaku(MyParse.TO_Char(dtvParamMainView[intParamCount]["COMMENT"]), blnFightback);
                                if (!string.IsNullOrEmpty(strParamConvertComment))
                                {
                                    strParamConvertComment = strParamConvertComment + "," + strAllProgramOfCombinedEventComment;
                                }
                                else
                                {
                                    strParamConvertComment = strAllProgramOfCombinedEventComment;
                                }
                                exlParamExcelFile.Write2(intParamHeaderLastRow + 1, m_intRightEndCol + 2, strParamConvertComment, exwParamMergin);
                            }
                            else
                            {
                                // Otherwise the converted comment is written as it is, even when
                                // empty.
                                exlParamExcelFile.Write2(intParamHeaderLastRow + 1, m_intRightEndCol + 2, m_ccvObj.CovRyaku(MyParse.TO_Char(dtvParamMainView[intParamCount]["COMMENT"]), blnFightback), exwParamMergin);
                            }
                        }

                        #endregion

                        // The next block starts three rows down: 13, 16, 19 and so on.
                        intParamHeaderLastRow = intParamHeaderLastRow + CS_1KYOUGISHA_USE_ROWCOUNT;
                    }
                }

                // Returns the row after the last block. With no competitors it is the first data
                // row.
                return intParamHeaderLastRow;
            }
            finally
            {
                dtvParamMainView = null;
                dtvParamSyumokuView = null;
                exwParamMergin = null;
                edtParamCode = null;
            }
        }

        /// <summary>
        /// リザルトリスト部分の出力種目ヘッダー
        /// </summary>
        private void OutputMeisaiHeader (
            ref int intParamExcelRow,        //エクセル用行番号
            DataView dtvParamKyogiView,      //競技者データビュー
            ExcelExClass exlParamExcelFile,  //エクセル制御クラス
            bool blnParamProgramChk)         //プログラムリスト判定用フラグ
        {
            #region ローカル変数宣言
            ExcelWriteFormat exwParamHeader = new ExcelWriteFormat();     //文字出力用クラス
            ExcelWriteFormat exwParamKyorei = new ExcelWriteFormat();     //文字出力用クラス
            ExcelWriteFormat exwParamMergin = new ExcelWriteFormat();     //取消線形式設定クラス
            #endregion

            try
            {
                // Rebuilds the INI settings object that OutputMeisai reads afterwards.
                m_icvObj = new Common.IniConvert(); //ユーティリティＩＮＩコンバートクラス
                exwParamHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                exwParamKyorei.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                exwParamMergin.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                //1行目
                exlParamExcelFile.SetRowHeight(intParamExcelRow, 1, 6, exwParamHeader);
                // The row advances after each height is set, so five rows are prepared. With 8
                // passed in, the titles land on row 12, and the caller sees 12 through the ref
                // parameter.
                intParamExcelRow += 1;
                //2行目
                exlParamExcelFile.SetRowHeight(intParamExcelRow, 1, 15, exwParamHeader);
                intParamExcelRow += 1;
                //3行目
                exlParamExcelFile.SetRowHeight(intParamExcelRow, 1, 6, exwParamHeader);
                intParamExcelRow += 1;
                //4行目
                exlParamExcelFile.SetRowHeight(intParamExcelRow, 1, 15, exwParamHeader);
                intParamExcelRow += 1;
                //5行目
                exlParamExcelFile.SetRowHeight(intParamExcelRow, 1, 31.5, exwParamHeader);

                //順位
                exlParamExcelFile.Write2(intParamExcelRow, 1, GetMeisaiTitleStr("順位"), exwParamHeader);
                // Each title is shrunk to fit its cell after being written.
                exlParamExcelFile.TextFit(intParamExcelRow, 1);
                //ナンバー
                exlParamExcelFile.Write2(intParamExcelRow, 2, GetMeisaiTitleStr("ﾅﾝﾊﾞｰ"), exwParamHeader);
                exlParamExcelFile.TextFit(intParamExcelRow, 2);
                //氏名

                if (blnParamProgramChk)
                {
                    // Program list: name alone in column 3, affiliation across 4–5, qualifying
                    // record in 6. Result lists merge 3–4 and 5–6 to match the data rows.
                    exlParamExcelFile.Write2(intParamExcelRow, 3, "氏名", exwParamMergin);
                    exlParamExcelFile.MergeCellsTextFit(intParamExcelRow, 4, intParamExcelRow, 5, "所属");

                    exlParamExcelFile.Write2(intParamExcelRow, 6, "資格\r\n記録", exwParamHeader);
                }
                else
                {
                    exlParamExcelFile.MergeCellsTextFit(intParamExcelRow, 3, intParamExcelRow, 4, GetMeisaiTitleStr("氏名"));
                    
                    exlParamExcelFile.MergeCellsTextFit(intParamExcelRow, 5, intParamExcelRow, 6, GetMeisaiTitleStr("所属"));
                }

                //種目名
                OutputMeisaiHeaderShumoku(intParamExcelRow, dtvParamKyogiView, exlParamExcelFile);

                //総合
                exlParamExcelFile.Write2(intParamExcelRow, 17, GetMeisaiTitleStr("総合"), exwParamHeader);
                // Fixed titles: total in 17, rank in 18 and comment in 19, whatever the number of
                // events.
                exlParamExcelFile.TextFit(intParamExcelRow, 17);

                //順位
                exlParamExcelFile.Write2(intParamExcelRow, CS_RESULTLIST_HIDECOLUM_INDEX, GetMeisaiTitleStr("順位"), exwParamHeader);
                exlParamExcelFile.TextFit(intParamExcelRow, CS_RESULTLIST_HIDECOLUM_INDEX);

                //コメント
                exlParamExcelFile.Write2(intParamExcelRow, 19, GetMeisaiTitleStr("ｺﾒﾝﾄ"), exwParamHeader);
                exlParamExcelFile.TextFit(intParamExcelRow, 19);

                //点線
                exlParamExcelFile.Line(intParamExcelRow - 5, 1, intParamExcelRow - 5, 19, ExcelExClass.MyLinePosition.Bottom);

                //枠
                exlParamExcelFile.Line(intParamExcelRow, 1, intParamExcelRow, 19, ExcelExClass.MyLinePosition.FreamAndVertical);
            }
            finally
            {
                exwParamHeader = null;
                exwParamKyorei = null;
                exwParamMergin = null;
            }
        }

        /// <summary>
        /// リザルトリスト部分の出力文字列判定
        /// </summary>
        private string GetMeisaiTitleStr(string strParam)
        {
            String strResult;
            strResult = strParam;  //デフォルトは日本語

            // English output translates the Japanese title through ToEnglishString; otherwise the
            // title is returned unchanged.
            if (IsEnglishResult())
            {
                strResult = ToEnglishString(strParam);
            }

            return strResult;
        }
        /// <summary>
        /// リザルトリスト部分の出力種目ヘッダ部
        /// </summary>
        private void OutputMeisaiHeaderShumoku(
            int intParamExcelRow,            //エクセル用行番号
            DataView dtvParamKyogiView,      //競技者データビュー
            ExcelExClass exlParamExcelFile   //エクセル制御クラス
            )
        {
            #region ローカル変数宣言
            DataTable dtParamTable = null;                           //競技者データビューテーブル格納用
            DataView dtvParamView = null;                            //競技者データビュー格納用
            // First event column; events take consecutive columns from here.
            int intParamWrite = 7;                                   //列番号(記載開始前で初期化)
            int point = 0;                                      //括弧検索用位置
            string strParamShumokuMei = string.Empty;                //種目記念詞出力用
            string[] strMakeColumn = new string[2];                  //DataTableのみ記載するデフォルト列名の配列
            ExcelWriteFormat exwParamKyogiHeader = new ExcelWriteFormat();//文字出力用クラス
            #endregion

            try
            {
                #region 競技者データ詳細Dataview取得
                #region 使用/ダイアログ方式(eml)
                strMakeColumn[0] = "SYUMOKUNO";      //種目NO
                strMakeColumn[1] = "SYUMOKUMEI";     //種目名
                // Distinct SYUMOKUNO and SYUMOKUMEI pairs over the whole unfiltered table, in view
                // order, give one header column per event. For example, three events map to
                // columns 7, 8 and 9.
                dtParamTable = dtvParamKyogiView.ToTable(true, strMakeColumn);
                dtvParamView = new DataView(dtParamTable);
                // Also decides where the total goes once the titles are written.
                m_intKyogiMaxRow = dtvParamView.Count;  //競技数

                //ハッシュ格納
                for (int i = 0; i < dtvParamView.Count; i++)
                {
                    m_htbSyumoku.Add(dtvParamView[i]["SYUMOKUNO"], intParamWrite);
                    intParamWrite = intParamWrite + 1;
                }
                #endregion
                #endregion

                #region 競技者リスト出力
                exwParamKyogiHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                exwParamKyogiHeader.TextOrikaeshi = true;
                // Starts at the first event column and ends one past the last event column
                // written.
                m_intRightEndCol = 7;
                for (int i = 0; i < m_intKyogiMaxRow; i++)
                {
                    strParamShumokuMei = MyParse.TO_Char(dtvParamView[i]["SYUMOKUMEI"]);

                    // Everything from the first "(" onward is dropped, e.g. "ABC(x)" prints as
                    // "ABC". A name without "(" is kept whole.
                    point = strParamShumokuMei.IndexOf("(");
                    if (0 <= point)
                    {
                        strParamShumokuMei = strParamShumokuMei.Remove(point);
                    }

                    exlParamExcelFile.Write2(intParamExcelRow, m_intRightEndCol, strParamShumokuMei, exwParamKyogiHeader);
                    m_intRightEndCol = m_intRightEndCol + 1;
                }
                // With fewer than 10 events the total moves to column 17, the column of the fixed
                // total title. For example, 6 events end at 13 and are moved to 17.
                if (m_intKyogiMaxRow < 10)
                {
                    m_intRightEndCol = 17;
                }
                #endregion
            }
            finally
            {
                exwParamKyogiHeader = null;
            }
        }

		/// <summary>
		/// 公認記録情報をリザルトリストに出力
		/// 029-公認記録が未達成でも後続の競技は印刷したい
		/// </summary>
        private int OutputKouninInf(
                int intParamHeaderLastRow,        //ヘッダー行
                int intParamMeisaiLastRow,        //競技者データ行
                ExcelExClass exlParamExcelFile    //エクセル制御クラス
                )
        {
            #region  ローカル変数宣言
            DataView dtvParamSyumokuView = null;                      //競技者種目データビュー情報格納用
            DataView dtvParamKyogiView = null;                        //競技者データビュー情報格納用
            // Official records start on the row right after the last competitor block.
            int intParamRow = intParamMeisaiLastRow;                 //リスト出力行番号
            int intParamKyogisha = 0;                                //競技者番号
            int intParamFlg = 0;                                     //記録Flg用
            string strParamShumokuName = string.Empty;               //競技名
            string strParamKaze = string.Empty;                      //記録風速
            string strParamKirokuToTokuten = string.Empty;           //記録と得点表示
            string strParamTokuten = string.Empty;                  //得点
            RecordingUnits edtParamCode = new RecordingUnits();           //ＩＮＩ情報記録区分クラス
            #endregion

            try
            {
                #region 公認記録情報の構築
                // Table 3 holds the per-event rows. Sorting it by KYOGISYANO lets FindRows below
                // look them up by competitor number.
                dtvParamSyumokuView = new DataView(ValueDataSet.Tables[CS_DATASET_INDEX_KOUNINKOBETSU]);   //競技者種目データビュー格納用
                if (dtvParamSyumokuView.Table.Rows.Count > 0)
                {
                    dtvParamSyumokuView.Sort = "KYOGISYANO ASC";

                    dtvParamKyogiView = new DataView(ValueDataSet.Tables[CS_DATASET_INDEX_KOUNINTOKUTEN]); //競技者データビュー格納用
                    if (dtvParamKyogiView.Table.Rows.Count > 0)
                    {
                        dtvParamKyogiView.Sort = "KYOGISYANO ASC";

                        // Walks the underlying table's rows, so the output follows the table order
                        // and gives one output row per competitor.
                        foreach (DataRow rw in dtvParamKyogiView.Table.Rows)
                        {
                            intParamKyogisha = Convert.ToInt32(rw["KYOGISYANO"]);  //競技者番号

                            //競技者
                            exlParamExcelFile.Write4(intParamRow, 2, rw["NUMBER"].ToString(), Excel.XlHAlign.xlHAlignRight);                                            
                            // Number right aligned in column 2, name in column 3, later merged
                            // with column 4.
                            exlParamExcelFile.Write4(intParamRow, 3, rw["KYOGISYAMEI"].ToString(), Excel.XlHAlign.xlHAlignLeft);

                            if (IsEnglishResult())
                            {
                                ExcelWriteFormat exwParamKyogi = new ExcelWriteFormat();      //取消線形式設定クラス
                                // For English output, SetRowHeight is called on this row with 20
                                // and a default format.
                                exlParamExcelFile.SetRowHeight(intParamRow, 3, 20, exwParamKyogi);  // 20ポイントの高さにする
                            }
                            exlParamExcelFile.MergeCells(intParamRow, 3, intParamRow, 4);
                            exlParamExcelFile.TextFit(intParamRow, 3);

                            //得点
                            string strDisplayTokutenTitle = "点";
                            //「点」を英語表記に置換する
                            if (IsEnglishResult())
                            {
                                strDisplayTokutenTitle = ToEnglishString(strDisplayTokutenTitle);
                            }

                            if (IsEnglishResult())
                            {   
                                // The English variant trims the title's trailing spaces before
                                // translating it.
                                strParamTokuten = ToEnglishString(CS_KOUNIN_TITLE_KOUNIN_KIROKU.TrimEnd()) + rw["TOKUTEN"].ToString().PadLeft(5, ' ') + strDisplayTokutenTitle;
                            }
                            else
                            {
                                // The score is left padded to five characters, e.g. TOKUTEN 5432
                                // gives "公認最高   " + " 5432" + "点".
                                strParamTokuten = CS_KOUNIN_TITLE_KOUNIN_KIROKU + rw["TOKUTEN"].ToString().PadLeft(5, ' ') + strDisplayTokutenTitle;
                            }
                            
                            //公認記録なし
                            if (!Convert.ToBoolean(rw["KOUNINKIROKU_FLAG"]))
                            {
                                if (IsEnglishResult())
                                {
                                    strParamTokuten = ToEnglishString(CS_KOUNIN_TITLE_KOUNIN_KIROKU_NASHI);
                                }
                                else
                                {
                                    strParamTokuten = CS_KOUNIN_TITLE_KOUNIN_KIROKU_NASHI;
                                }
                            }

                            // The score line is merged over columns 5–7.
                            exlParamExcelFile.Write4(intParamRow, 5, strParamTokuten, Excel.XlHAlign.xlHAlignLeft);
                            exlParamExcelFile.MergeCells(intParamRow, 5, intParamRow, 7);
                            exlParamExcelFile.TextFit(intParamRow, 5);

                            //公認記録の取得
                            DataRowView[] rows = dtvParamSyumokuView.FindRows(intParamKyogisha);


                            foreach (DataRowView r3 in rows)
                            {
                                strParamShumokuName = r3["SYUMOKUMEI"].ToString();

                                // A KIROKUFLG that does not parse counts as 0. KIROKUKUBUN, KIROKU
                                // and SYUMOKUKUBUN are converted directly with Convert.
                                if (!Int32.TryParse(r3["KIROKUFLG"].ToString(), out intParamFlg))
                                {
                                    intParamFlg = 0;        //変換エラーなら0を設定
                                }

                                strParamKirokuToTokuten = edtParamCode.ConvertDisplay(
                                    Convert.ToInt32(r3["KIROKUKUBUN"]),
                                    Convert.ToDecimal(r3["KIROKU"]),
                                    Convert.ToInt32(r3["SYUMOKUKUBUN"]),
                                    intParamFlg
                                );
                                // Segment format: event name, two spaces, the record, ／, the wind,
                                // then the points in brackets.
                                strParamShumokuName = strParamShumokuName + "  " + strParamKirokuToTokuten + "／";
                                strParamKaze = r3["KAZE"].ToString();
                                // An empty or "0" wind prints as 0.0.
                                if (strParamKaze.Equals(string.Empty) || strParamKaze.Equals("0"))
                                {
                                    strParamKaze = "0.0";
                                }
                                strParamShumokuName += strParamKaze;
                                strParamShumokuName = strParamShumokuName + "(" + r3["TOKUTEN"].ToString() + ")";
                            }
                            // The historical-record comment is appended after a full-width space.
                            strParamShumokuName = strParamShumokuName + "　" + rw["REKIDAI_COMMENT"].ToString();

                            // The event detail goes over columns 8–19 only when the competitor has
                            // matching event rows.
                            if(rows.Length > 0)
                            {
                                exlParamExcelFile.Write4(intParamRow, 8, strParamShumokuName, Excel.XlHAlign.xlHAlignLeft);
                                exlParamExcelFile.MergeCells(intParamRow, 8, intParamRow, 19);
                                exlParamExcelFile.TextFit(intParamRow, 8);
                            }

                            // Each competitor takes exactly one row, whether or not event rows
                            // were found.
                            intParamRow = intParamRow + 1;
                        }
                    }
                }
                #endregion
                // Returns the row after the last official record, or the row passed in when either
                // table is empty.
                return intParamRow;
            }
            finally
            {
                dtvParamSyumokuView = null;
                dtvParamKyogiView = null;
                edtParamCode = null;
            }
        }

        //印刷終了設定処理
        private void SetPrintEndSetting(int intParamStartRowIndex, int intParamLastRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Called with 12 and the row after the last output. Row 12 is the title row, 13 the
            // first data row, and the last row minus 1 the final row written.
            exlParamExcelFile.SetPrintArea(1, intParamStartRowIndex, intParamStartRowIndex + 1, 1, intParamLastRowIndex - 1, 19);
            // Page breaks are laid out from the first data row to the final written row under the
            // MixedTotal setting.
            exlParamExcelFile.SetPageBreakLine("MixedTotal", intParamStartRowIndex + 1, intParamLastRowIndex - 1);
        }

		/// <summary>
		/// 歴代記録情報取得
		/// </summary>
		/// <param name="intParamSyumokuKbn">取得対象の種目CD</param>
		/// <param name="intParamKirokuKbn">取得対象の記録区分</param>
		/// <param name="lstRekidaiList">該当記録情報格納リスト</param>
		/// <returns>取得結果</returns>
        private bool GetRekidaiInf(
            int intParamSyumokuKbn,                                 //取得対象の種目CD
            int intParamKirokuKbn,                                  //取得対象の記録区分
            out List<string> lstRekidaiList)  //該当記録情報格納リスト
        {
            // Gives the out list a value first; RekidaiList then supplies its own list through the
            // out parameter.
            lstRekidaiList = new List<string>();

            // Historical records are queried for this tournament, event and sub number.
            SQL_SELa803Parameters paramSelect = new SQL_SELa803Parameters()
            {
                TAIKAINO = ValueTAIKAINO,
                KYOGINO = ValueKYOGINO,
                SABUNO = ValueSubNo
            };

            SQL_SELa803 dt803 = PrintForMixedTotal.ExecuteSQL_SELa803(paramSelect);
            CommonSQL commonSql = new CommonSQL();

            // RekidaiList selects from the query's first table by event code and record type. The
            // bool it returns tells OutputHeader whether to print the list.
            return (commonSql.RekidaiList(intParamSyumokuKbn, intParamKirokuKbn, dt803.ResultSet.Tables[0], out lstRekidaiList));
        }
		#endregion
    }
}
