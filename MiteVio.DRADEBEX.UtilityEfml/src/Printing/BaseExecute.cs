/*
 * Builds the shared parts of the Excel result and roll-call sheets: the page header (event title,
 * referee and recorder lines, rules lines and round schedule), the heat title row, and each
 * athlete's remarks text. The constructor loads the comment and qualification-mark tables once. A
 * caller then sets TAIKAINO, KYOGINO and SUBNO, and every header method uses them to query the
 * event. Each header method stores SyumokuKbn and KirokuKbn and passes them to XmlCov, so later
 * record formatting uses the right digits, and returns the first free row for the body. The remark
 * helpers decode packed "event,round" and "event,sub,round" strings into short markers.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    using RollCall = MiteVio.DRADEBEX.CoreGadgets.DataAccess.RollCall;
    using ProgramOrganization = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ProgramOrganization;

    /// <summary>
    /// 印刷の基底クラスです。
    /// </summary>
    /// <remarks></remarks>
    internal class BaseExecute : BaseInfo
    {

        #region 構造体

        /// <summary>
        /// One rules row for lap printing, filled by the SQL_Rekidai overload that returns a list
        /// of these: NO comes from REKIDAINO, Title from COMMENTMEI and KirokuFLG from SOKUTEI.
        /// Because it is a struct, each Add stores a copy, so that overload can reuse one local for
        /// every row without earlier entries changing.
        /// </summary>
        protected struct Rekidai
        {
            internal int NO;
            internal string Title;
            internal int KirokuFLG;
        }

        #endregion

        #region 定数

        /// <summary>
        /// Event-kind codes compared with SyumokuKbn. A match makes Output_Header3 try
        /// SQL_KyougiNitteiForFieldKyougi before the general schedule query. It also makes the
        /// English heat title in OutputKumi and OutputKumi2 use the field wording instead of the
        /// track wording.
        /// </summary>
        private const int CS_SHUMOKU_KB_CHOYAKU_NAGASA = 5;
        private const int CS_SHUMOKU_KB_CHOYAKU_TAKASA = 6;
        private const int CS_SHUMOKU_KB_CHOYAKU_TOUTEKI = 7;

        /// <summary>
        /// Lane marker text. GetLaneShingaiString returns it, GetBikoCommentSortList puts it in the
        /// sort list, and GetBikoStrting compares list entries against it, so all three rely on
        /// this one value.
        /// </summary>
        internal const string CS_BIKOU_LANE_SHINGAI_L = "(L)";

        #endregion

        #region 変数&Get/Set

        /// <summary>
        /// Record formatter shared by all methods. Each header method calls SetParam and
        /// SetRoundData on it before returning. Formatting and heat checks made afterwards
        /// (Write_Kiroku, RoundKumiCnt, JyuniCov, NMChk) work on whatever event the last header
        /// loaded.
        /// </summary>
        protected XmlCovert XmlCov;
        /// <summary>
        /// Print options read by the header methods; its Visible_ flags decide which header blocks
        /// are printed.
        /// </summary>
        protected IniConvert IniCov;
        /// <summary>
        /// Comment table loaded in the constructor and extended there with the qualification marks.
        /// </summary>
        protected CommentCollection CommentCov;
        /// <summary>
        /// Supplies the "Completed" code that KyogiFlgCheck compares against.
        /// </summary>
        protected EventState EventState;

        /// <summary>
        /// RollCallCyohyo makes the first referee line show the roll-call supervisor, and makes
        /// SQL_TAIKAI return that name as the second referee value. KonseiFLG selects the
        /// combined-event referee and is also passed to the field schedule query. ProgramCyohyo
        /// suppresses the whole referee block and is true after construction. ChukeijyoCyohyo
        /// suppresses the rules lines.
        /// </summary>
        protected bool RollCallCyohyo; //招集所をTrue
        protected bool KonseiFLG; //混成をTrue
        protected bool ProgramCyohyo; //プログラムをTrue
        protected bool ChukeijyoCyohyo; //中景用帳票をTrue
        protected bool Kukanseiseki; //区間成績
        protected bool Tukakiroku;
        /// <summary>
        /// Event title from the last SQL_Kyogimei call; Output_Header3 may have appended the
        /// revised or reprint marker to it.
        /// </summary>
        protected string Kyogimei;

        /// <summary>
        /// 種目区分
        /// </summary>
        /// <remarks></remarks>
        protected int SyumokuKbn;
        /// <summary>
        /// Id of the event kind, set as a side effect of SQL_Kyogimei only when the event query
        /// returns a row; otherwise it keeps its earlier value.
        /// </summary>
        protected string SyumokuKbnID;

        /// <summary>
        /// 記録区分
        /// </summary>
        /// <remarks></remarks>
        protected int KirokuKbn;

        /// <summary>
        /// Filled only through the RowFilter0 setter.
        /// </summary>
        protected string ValueRowFilter0;

        /// <summary>
        /// Write-only property for ValueTAIKAINO, the tournament number that every query here
        /// filters on. Set it, together with KYOGINO and SUBNO, before calling any header or lookup
        /// method.
        /// </summary>
        internal int TAIKAINO
        {
            set
            {
                ValueTAIKAINO = value;

            }
        }

        /// <summary>
        /// Write-only property for ValueKYOGINO, the event number used by the title, round-data,
        /// rules and schedule queries.
        /// </summary>
        internal int KYOGINO
        {
            set
            {
                ValueKYOGINO = value;
            }
        }

        /// <summary>
        /// Write-only property for ValueSubNo, the sub-event number passed to the title, round,
        /// rules and schedule queries.
        /// </summary>
        internal int SUBNO
        {
            set
            {
                ValueSubNo = value;
            }
        }

        /// <summary>
        /// Write-only property for ValueRowFilter0.
        /// </summary>
        internal string RowFilter0
        {
            set
            {
                ValueRowFilter0 = value;
            }
        }

        /// <summary>
        /// Remark kinds, in print order, that GetBikoStrting walks. Nothing here fills it; a caller
        /// can load it from GetBikoCommentSortList. While it is empty, GetBikoStrting returns an
        /// empty string for every athlete.
        /// </summary>
        internal List<string> m_BikoCommentSortList = new List<string>();  // 備考コメント種類　リスト

        #region 大会詳細テキストボックス位置、サイズ、開始行位置 定義

        /// <summary>
        /// Position and size of the tournament-details text box, plus AfterRow, the row
        /// Output_Header and Output_Header2 start the rules block from when the box is shown. The
        /// constructor fills it from the profile or from fixed defaults.
        /// </summary>
        protected TaikaiSyosaiText mTaikaiBox;

        #endregion

        internal bool m_blnExixtsHanreiFlag = false;
        /// <summary>
        /// Must be true for GetBikoStrting to add the lane marker; a caller can set it from
        /// ExistsPreviusRound.
        /// </summary>
        internal bool m_blnExistsPreRound = false;

        /// <summary>
        /// Written by GetKonseiLastSyumoku, which clears it at the start of each call so a true
        /// left from an earlier call does not survive a query with no match.
        /// </summary>
        protected bool m_KonseiLastSyumokuFLG = false;  //混成の最終種目フラグ

        #endregion

        #region 出場資格記号判定 情報保持クラス

        /// <summary>
        /// 出場資格記号判定 情報保持クラス
        /// </summary>
        protected class ADVANCING_COMMENT_INFO
        {
            /// <summary>
            /// One qualification-mark row: number, short mark and meaning, copied from an
            /// SQL_SEL0125 row.
            /// </summary>
            public int COMMENT_NO { get; set; }
            public string COMMENT_RYAKU { get; set; }
            public string COMMENT_IMI { get; set; }
        }

        /// <summary>
        /// Filled in the constructor in the order the SQL_SEL0125 query returns its rows.
        /// </summary>
        protected List<ADVANCING_COMMENT_INFO> m_AdvancingCommentList = new List<ADVANCING_COMMENT_INFO>();

        #endregion

        /// <summary>
        /// 初期化処理
        /// </summary>
        internal BaseExecute()
        {

            // The formatter, options and state objects are created first, so the later queries and
            // the header methods can use them.
            XmlCov = new XmlCovert();
            IniCov = new IniConvert();
            EventState = new EventState();

            m_AdvancingCommentList.Clear();

            // 出場資格記号判定テーブル取得
            SQL_SEL0125 sqlResult = MasterMaintenance.ExecuteSQL_SEL0125();

            // Each result row gets its own new instance, so the entries added to the list stay
            // distinct objects.
            ADVANCING_COMMENT_INFO advancingInf;

            foreach (SQL_SEL0125Unit row in sqlResult)
            {

                advancingInf = new ADVANCING_COMMENT_INFO();

                advancingInf.COMMENT_NO = row.COMMENTNO;
                advancingInf.COMMENT_RYAKU = row.COMMENTRYAKU;
                advancingInf.COMMENT_IMI = row.COMMENTIMI;

                m_AdvancingCommentList.Add(advancingInf);
            }

            // Loads the print comment table, then appends every qualification mark to it as an
            // extra comment row. Remark lookups on CommentCov can then find the marks alongside
            // ordinary comments.
            CommentCov = new CommentCollection();

            SQL_SELa713 DB = PrintForPrinting.ExecuteSQL_SELa713();
            CommentCov.GetCommentTable(DB.ResultSet.Tables[0]);

            //取得したデータから"PRINTNO"を退避
            int intSpaceNo = 99999900;
            // Reads PRINTNO from the last loaded comment row, so the comment query must return at
            // least one row. Each appended mark gets PRINTNO = its COMMENTNO + this value, and
            // COMMENTNO shifted by intSpaceNo. Example: last PRINTNO 40 and mark number 2 give
            // PRINTNO 42 and COMMENTNO 99999902.
            int intPrintNo = Convert.ToInt32(CommentCov.CommentInf[CommentCov.CommentInf.Count - 1]["PRINTNO"].ToString());

            CommentCov.CommentInf.AllowNew = true;
            DataRowView drv;

            SQL_SEL0125 sqlComment = MasterMaintenance.ExecuteSQL_SEL0125();

            foreach (SQL_SEL0125Unit rowComment in sqlComment)
            {
                // AllowNew is set again before each AddNew, and EndEdit commits the new row before
                // the next AddNew starts another one. MYATTA is written as 0 for every appended
                // mark.
                CommentCov.CommentInf.AllowNew = true;
                drv = CommentCov.CommentInf.AddNew();
                drv["COMMENTNO"] = rowComment.COMMENTNO + intSpaceNo;
                drv["COMMENTRYAKU"] = rowComment.COMMENTRYAKU;
                drv["COMMENTMEI"] = rowComment.COMMENTIMI;
                drv["PRINTNO"] = rowComment.COMMENTNO + intPrintNo;
                drv["MYATTA"] = 0;
                drv.EndEdit();
            }

            // Defaults for a new instance: every mode is off except ProgramCyohyo, so the referee
            // block stays hidden until a caller clears that flag.
            RollCallCyohyo = false;
            KonseiFLG = false;
            //プログラムフラグON
            ProgramCyohyo = true;
            ChukeijyoCyohyo = false;
            Kukanseiseki = false;

            Tukakiroku = false;

            //大会名称位置設定
            try
            {
                // If any profile value fails to convert, the catch switches to fixed geometry: 60,
                // 15, 392 wide, 100 high. Fields assigned before the failure are overwritten
                // there. AfterRow is 9 in both paths, so a header that prints the box starts its
                // rules lines below row 9.
                mTaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                mTaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                mTaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                mTaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);
                mTaikaiBox.AfterRow = 9;
            }
            catch
            {
                mTaikaiBox.PosX = 60;
                mTaikaiBox.PosY = 15;
                mTaikaiBox.Width = 392;
                mTaikaiBox.Height = 100;
                mTaikaiBox.AfterRow = 9;
            }
        }

        /// <summary>
        /// 招集所報告用帳票出力処理
        /// </summary>
        /// <param name="intParamRightEndColumnIndex">罫線表示用</param>
        /// <param name="exlParamExcelFile">エクセル出力ファイルクラス</param>
        /// <returns>出力したエクセルの最終行</returns>
        protected int OutputHeaderForRollcallList(int intParamRightEndColumnIndex, ExcelExClass exlParamExcelFile)
        {

            #region タイトル

            // Roll-call header: a 14-point bold title in row 1, then optional supervisor and
            // recorder lines, right-aligned in the right-end column on rows 3 and 4. A rule is
            // drawn on row 4. intLine is fixed at 4, so the method returns 5 and the body starts
            // on row 5.
            ExcelWriteFormat ewfHeader = new ExcelWriteFormat();
            ewfHeader.SetFontSize = 14;
            ewfHeader.SetFontBold = true;
            ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            //大会名称、競技会名、整理番号
            Kyogimei = SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            // The SQL_Kyogimei call above also fills SyumokuKbn and KirokuKbn. SetParam and
            // SQL_TAIKAI below read them, so the title must be fetched first.
            exlParamExcelFile.Write2(1, 1, Kyogimei, ewfHeader);

            //桁数指定
            XmlCov.SetParam(KirokuKbn, SyumokuKbn);

            // Round data for this tournament, event and sub number is loaded into XmlCov. The
            // RoundKumiCnt checks in OutputKumi and OutputKumi2 later read it.
            SQL_SELa732Parameters sqlParam = new SQL_SELa732Parameters();
            sqlParam.TAIKAINO = this.ValueTAIKAINO;
            sqlParam.KYOGINO = this.ValueKYOGINO;
            sqlParam.SUBNO = this.ValueSubNo;

            SQL_SELa732 sqlResult = PrintForPrinting.ExecuteSQL_SELa732(sqlParam);
            XmlCov.SetRoundData(sqlResult.ResultSet.Tables[0]);

            string strTaiSyosai;
            string strSinpanCyo;
            string strKirokuSyu;
            string strSinpanCyoHeigou;

            SQL_TAIKAI(SyumokuKbn,
                out strTaiSyosai,
                out strSinpanCyo,
                out strKirokuSyu,
                out strSinpanCyoHeigou);


            //確定小票の第1Lineを入力していく
            int intLine = 4;

            //確定小票の第2～第4Lineを入力していく
            int intLineInfo = 3;

            //競技情報
            if (IniCov.Visible_PrintReferee)
            {
                ewfHeader.Clear();
                // The recorder line follows on the next row; intLineInfo counts only these
                // right-hand lines and does not affect the returned row.
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                //招集所
                exlParamExcelFile.Write3(intLineInfo, (intParamRightEndColumnIndex), "招 集 所：" + strSinpanCyoHeigou, ewfHeader, 9);
                intLineInfo = intLineInfo + 1;

                //記録主任
                exlParamExcelFile.Write3(intLineInfo, (intParamRightEndColumnIndex), "記録主任：" + strKirokuSyu, ewfHeader, 9);
                intLineInfo = intLineInfo + 1;

            }

            if (intLine == 1)
            {
                intLine = 3;
            }

            //線
            exlParamExcelFile.Line(intLine, 1, intLine, intParamRightEndColumnIndex);

            intLine++;

            #endregion

            return intLine;

        }

        /// <summary>
        /// 招集所報告用帳票出力処理
        /// </summary>
        /// <param name="intParamRightEndColumnIndex">罫線表示用</param>
        /// <param name="exlParamExcelFile">エクセル出力ファイルクラス</param>
        /// <returns>出力したエクセルの最終行</returns>
        protected int OutputHeaderForRollcallList2(int intParamRightEndColumnIndex, ExcelExClass exlParamExcelFile)
        {

            #region タイトル

            // Same layout as OutputHeaderForRollcallList, but with a 16-point title, 8-point
            // referee lines written through Write2, and explicit row heights. Row 1 is set to 20
            // and rows 2 to 5 to 11, because the returned row is 5.
            ExcelWriteFormat ewfHeader = new ExcelWriteFormat();
            ewfHeader.SetFontSize = 16;
            ewfHeader.SetFontBold = true;
            ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            //大会名称、競技会名、整理番号
            Kyogimei = SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            exlParamExcelFile.Write2(1, 1, Kyogimei, ewfHeader);

            //桁数指定
            XmlCov.SetParam(KirokuKbn, SyumokuKbn);

            SQL_SELa732Parameters sqlParam = new SQL_SELa732Parameters();
            sqlParam.TAIKAINO = this.ValueTAIKAINO;
            sqlParam.KYOGINO = this.ValueKYOGINO;
            sqlParam.SUBNO = this.ValueSubNo;

            SQL_SELa732 sqlResult = PrintForPrinting.ExecuteSQL_SELa732(sqlParam);
            XmlCov.SetRoundData(sqlResult.ResultSet.Tables[0]);

            string strTaiSyosai;
            string strSinpanCyo;
            string strKirokuSyu;
            string strSinpanCyoHeigou;

            SQL_TAIKAI(SyumokuKbn,
                out strTaiSyosai,
                out strSinpanCyo,
                out strKirokuSyu,
                out strSinpanCyoHeigou);

            //確定小票の第1Lineを入力していく
            int intLine = 4;

            //確定小票の第2～第4Lineを入力していく
            int intLineInfo = 3;

            //競技情報
            if (IniCov.Visible_PrintReferee)
            {
                ewfHeader.Clear();
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                // The referee lines use the 8-point size only in this variant; the first variant
                // passes size 9 to Write3.
                ewfHeader.SetFontSize = 8;

                //招集所
                exlParamExcelFile.Write2(intLineInfo, (intParamRightEndColumnIndex), "招 集 所：" + strSinpanCyoHeigou, ewfHeader);
                intLineInfo = intLineInfo + 1;

                //記録主任
                exlParamExcelFile.Write2(intLineInfo, (intParamRightEndColumnIndex), "記録主任：" + strKirokuSyu, ewfHeader);
                intLineInfo = intLineInfo + 1;

            }

            if (intLine == 1)
            {
                intLine = 3;
            }

            //線
            exlParamExcelFile.Line(intLine, 1, intLine, intParamRightEndColumnIndex);

            intLine++;

            //セルの列が小さいので、行の間隔を少し大きくする
            ExcelWriteFormat ewfRow = new ExcelWriteFormat();
            // Row 1 gets the taller height for the 16-point title. The loop runs up to intLine (5
            // here), so the first body row is also set to 11.
            exlParamExcelFile.SetRowHeight(1, 1, 20, ewfRow);
            for (int i = 2; i <= intLine; i++)
            {
                exlParamExcelFile.SetRowHeight(i, 1, 11, ewfRow);
            }

            #endregion

            return intLine;

        }

        /// <summary>
        /// ヘッダー作成
        /// </summary>
        /// <param name="intParamRightEndColumnIndex">罫線の表示</param>
        /// <param name="exlParamExcelFile">エクセルファイル</param>
        /// <returns>印刷行数</returns>
        protected int Output_Header(int intParamRightEndColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // General result header. It writes the title, an optional tournament-details box, the
            // referee block at top right, the rules lines at the left and the schedule lines at
            // the right. It returns the row after the closing rule. The rules and schedule
            // placement depends on how many lines each query returns.
            int LINE;

            //破線
            if (IniCov.Visible_PrintTime)
            {
                // Runs only when the print-time option is on.
                exlParamExcelFile.PageRightFooder();
            }

            ExcelWriteFormat ewfHeader = new ExcelWriteFormat();
            ewfHeader.SetFontSize = 14;
            ewfHeader.SetFontBold = true;
            ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            //大会名称、競技会名、整理番号
            Kyogimei = SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            exlParamExcelFile.Write2(1, 1, Kyogimei, ewfHeader);

            //桁数指定
            XmlCov.SetParam(KirokuKbn, SyumokuKbn);

            SQL_SELa732Parameters sqlParam = new SQL_SELa732Parameters();
            sqlParam.TAIKAINO = this.ValueTAIKAINO;
            sqlParam.KYOGINO = this.ValueKYOGINO;
            sqlParam.SUBNO = this.ValueSubNo;  //2017/02/07 種目別区数対応

            SQL_SELa732 sqlResult = PrintForPrinting.ExecuteSQL_SELa732(sqlParam);
            XmlCov.SetRoundData(sqlResult.ResultSet.Tables[0]);

            string strTaiSyosai;
            string strSinpanCyo;
            string strKirokuSyu;
            string strSinpanCyoHeigou;

            SQL_TAIKAI(SyumokuKbn,
                out strTaiSyosai,
                out strSinpanCyo,
                out strKirokuSyu,
                out strSinpanCyoHeigou);

            //大会名称（大会名称の印刷＆印刷開始行位置の設定）
            int intLineInfo = 4;
            // When the details box is shown, the rules lines start after AfterRow (9 by default)
            // instead of after row 4, leaving room for the box.
            if (IniCov.Visible_TaikaiSyosai)
            {
                exlParamExcelFile.AddCommentBox(
                    strTaiSyosai,
                    mTaikaiBox.PosX,
                    mTaikaiBox.PosY,
                    (float)mTaikaiBox.Width,
                    (float)mTaikaiBox.Height,
                    "ＭＳ 明朝",
                    9
                ); //会場名
                intLineInfo = mTaikaiBox.AfterRow;
            }

            // intLineTMP tracks the right-hand referee block starting at row 2. Afterwards it
            // points one past the last referee line: 4 when both lines print, 2 when the block is
            // skipped. The schedule placement below uses it as its highest start row.
            int intLineTMP = 2;

            //競技情報
            if (IniCov.Visible_PrintReferee && !ProgramCyohyo)
            {
                ewfHeader.Clear();
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                int intMergeRowCount = 2;

                int intrightColumn;
                // RightColMerge is given row 2, the right-end column and a count of two rows; the
                // two referee lines are written to the column it returns.
                intrightColumn = exlParamExcelFile.RightColMerge(intLineTMP, intParamRightEndColumnIndex, intMergeRowCount);

                // The first line shows the roll-call supervisor on roll-call sheets. For combined
                // events it shows the combined-event referee only when SQL_TAIKAI found one, and
                // otherwise falls back to the event referee.
                if (RollCallCyohyo)
                {
                    //招集所
                    exlParamExcelFile.Write3(intLineTMP, intrightColumn, "招 集 所：" + strSinpanCyoHeigou, ewfHeader, 9);
                    intLineTMP = intLineTMP + 1;
                }
                else if (KonseiFLG && !string.IsNullOrEmpty(strSinpanCyoHeigou))
                {
                    //審判長（混成）
                    exlParamExcelFile.Write3(intLineTMP, intrightColumn, "審 判 長：" + strSinpanCyoHeigou, ewfHeader, 9);
                    intLineTMP = intLineTMP + 1;
                }
                else
                {
                    //審判長
                    exlParamExcelFile.Write3(intLineTMP, intrightColumn, "審 判 長：" + strSinpanCyo, ewfHeader, 9);
                    intLineTMP = intLineTMP + 1;
                }


                //記録主任
                exlParamExcelFile.Write3(intLineTMP, intrightColumn, "記録主任：" + strKirokuSyu, ewfHeader, 9);
                intLineTMP = intLineTMP + 1;

            }

            //例規
            List<string> lstRekidaiInf;

            // Rules lines are added one per row after intLineInfo. With the box shown and two
            // rules, they land on rows 10 and 11. ChukeijyoCyohyo skips them even when the query
            // succeeds.
            if (SQL_Rekidai(this.SyumokuKbn, this.KirokuKbn, out lstRekidaiInf) && !ChukeijyoCyohyo)
            {
                ewfHeader.Clear();
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                //例規
                for (int i = 0; i <= lstRekidaiInf.Count - 1; i++)
                {
                    intLineInfo = intLineInfo + 1;
                    exlParamExcelFile.Write3(intLineInfo, 1, lstRekidaiInf[i].ToString(), ewfHeader, 9);
                }
            }

            //線
            if (intLineInfo == 1)
            {
                intLineInfo = 3;
            }

            // The schedule is placed so its last line shares a row with the last rules line.
            // Example: rules on rows 10 and 11, referee block ending at 4, three schedule lines:
            // 11 is not below 7, so the start drops to 8 and the lines go on rows 9, 10 and 11. If
            // there is too little room, they start right after the referee block instead.
            if (IniCov.Visible_PrintRound)
            {
                ewfHeader.Clear();
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                List<string> lstNetteiInf;
                SQL_NETTEI(out lstNetteiInf);

                // Example of the short case: no box and no rules leave intLineInfo at 4; with
                // three schedule lines and intLineTMP 2, 4 < 5, so the lines go on rows 3 to 5.
                if (intLineInfo < lstNetteiInf.Count + intLineTMP)
                {
                    intLineInfo = intLineTMP;
                }
                else
                {
                    intLineInfo = intLineInfo - lstNetteiInf.Count;
                }

                int intRC = intParamRightEndColumnIndex;
                // The merge is requested only when there are schedule lines; with none, intRC
                // stays at the right-end column and the loop writes nothing.
                if (0 < lstNetteiInf.Count)
                {
                    intRC = exlParamExcelFile.RightColMerge(intLineInfo + 1, intParamRightEndColumnIndex, lstNetteiInf.Count);
                }

                for (int i = 0; i <= lstNetteiInf.Count - 1; i++)
                {
                    intLineInfo = intLineInfo + 1;
                    exlParamExcelFile.Write3(intLineInfo, intRC, lstNetteiInf[i].ToString(), ewfHeader, 9);
                }
            }

            // The rule is drawn on the last row used by the rules or schedule lines, and the row
            // after it is returned as the start of the body.
            exlParamExcelFile.Line(intLineInfo, 1, intLineInfo, intParamRightEndColumnIndex);

            intLineInfo = intLineInfo + 1;

            LINE = intLineInfo;

            return LINE;

        }

        /// <summary>
        /// ヘッダー作成
        /// </summary>
        /// <param name="intParamRightEndColumnIndex">罫線の表示</param>
        /// <param name="exlParamExcelFile">エクセルファイル</param>
        /// <returns>印刷行数</returns>
        protected int Output_Header2(int intParamRightEndColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // Same flow as Output_Header, but with a 16-point title, 8-point detail lines written
            // through Write2 without merging, and fixed row heights. When the schedule is pulled
            // up next to the referee block, it also moves the rules block so both end on the same
            // row.
            int LINE;
            int intMoji = 16;
            int intKakkoMoji = 8;

            //破線
            if (IniCov.Visible_PrintTime)
            {
                exlParamExcelFile.PageRightFooder();
            }

            ExcelWriteFormat ewfHeader = new ExcelWriteFormat();
            ewfHeader.SetFontSize = intMoji;
            ewfHeader.SetFontBold = true;
            ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            //大会名称、競技会名、整理番号
            Kyogimei = SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            exlParamExcelFile.Write2(1, 1, Kyogimei, ewfHeader);

            //桁数指定
            XmlCov.SetParam(KirokuKbn, SyumokuKbn);

            SQL_SELa732Parameters sqlParam = new SQL_SELa732Parameters();
            sqlParam.TAIKAINO = this.ValueTAIKAINO;
            sqlParam.KYOGINO = this.ValueKYOGINO;
            sqlParam.SUBNO = this.ValueSubNo;  //2017/02/11 種目別区数対応

            SQL_SELa732 sqlResult = PrintForPrinting.ExecuteSQL_SELa732(sqlParam);
            XmlCov.SetRoundData(sqlResult.ResultSet.Tables[0]);

            string strTaiSyosai;
            string strSinpanCyo;
            string strKirokuSyu;
            string strSinpanCyoHeigou;

            SQL_TAIKAI(SyumokuKbn,
                out strTaiSyosai,
                out strSinpanCyo,
                out strKirokuSyu,
                out strSinpanCyoHeigou);

            //大会名称（大会名称の印刷＆印刷開始行位置の設定）
            int intLineInfo = 4;
            if (IniCov.Visible_TaikaiSyosai)
            {
                exlParamExcelFile.AddCommentBox(
                    strTaiSyosai,
                    mTaikaiBox.PosX,
                    mTaikaiBox.PosY,
                    (float)mTaikaiBox.Width,
                    (float)mTaikaiBox.Height,
                    "ＭＳ 明朝",
                    9
                ); //会場名
                intLineInfo = mTaikaiBox.AfterRow;
            }

            int intLineTMP = 2;

            //競技情報
            if (IniCov.Visible_PrintReferee && !ProgramCyohyo)
            {
                ewfHeader.Clear();
                ewfHeader.SetFontSize = intKakkoMoji;
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                if (RollCallCyohyo)
                {
                    //招集所
                    exlParamExcelFile.Write2(intLineTMP, (intParamRightEndColumnIndex), "招 集 所：" + strSinpanCyoHeigou, ewfHeader);
                    intLineTMP = intLineTMP + 1;
                }
                else if (KonseiFLG && !string.IsNullOrEmpty(strSinpanCyoHeigou))
                {
                    //審判長（混成）
                    exlParamExcelFile.Write2(intLineTMP, intParamRightEndColumnIndex, "審 判 長：" + strSinpanCyoHeigou, ewfHeader);
                    intLineTMP = intLineTMP + 1;
                }
                else
                {
                    //審判長
                    exlParamExcelFile.Write2(intLineTMP, intParamRightEndColumnIndex, "審 判 長：" + strSinpanCyo, ewfHeader);
                    intLineTMP = intLineTMP + 1;
                }

                //記録主任
                exlParamExcelFile.Write2(intLineTMP, (intParamRightEndColumnIndex), "記録主任：" + strKirokuSyu, ewfHeader);
                intLineTMP = intLineTMP + 1;
            }

            //競技規定
            bool flgStart = false;
            // flgStart records that rules lines were written, and intStart records the last row
            // they used. BF_flgStart records that the schedule restarted at intLineTMP, which can
            // end it below the rules block.
            bool BF_flgStart = false;
            int intStart = 0;

            List<string> lstRekidaiInf;
            if (SQL_Rekidai(this.SyumokuKbn, this.KirokuKbn, out lstRekidaiInf) && !ChukeijyoCyohyo)
            {
                ewfHeader.Clear();
                ewfHeader.SetFontSize = intKakkoMoji;
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                //競技規定
                for (int i = 0; i <= lstRekidaiInf.Count - 1; i++)
                {
                    intLineInfo = intLineInfo + 1;
                    exlParamExcelFile.Write2(intLineInfo, 1, lstRekidaiInf[i].ToString(), ewfHeader);
                }

                flgStart = true;
                intStart = intLineInfo;
            }

            if (intLineInfo == 1)
            {
                intLineInfo = 3;
            }

            if (IniCov.Visible_PrintRound)
            {
                ewfHeader.Clear();
                ewfHeader.SetFontSize = intKakkoMoji;
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                List<string> lstNetteiInf;
                SQL_NETTEI(out lstNetteiInf);

                // Example: no details box, two rules on rows 5 and 6 (intStart 6), both referee
                // lines (intLineTMP 4), and three schedule lines. 6 < 7, so the schedule goes on
                // rows 5 to 7 and BF_flgStart is set.
                if (intLineInfo < lstNetteiInf.Count + intLineTMP)
                {
                    intLineInfo = intLineTMP;
                    BF_flgStart = true;
                }
                else
                {
                    intLineInfo = intLineInfo - lstNetteiInf.Count;
                }

                int intRC = intParamRightEndColumnIndex;

                for (int i = 0; i <= lstNetteiInf.Count - 1; i++)
                {
                    intLineInfo = intLineInfo + 1;
                    exlParamExcelFile.Write2(intLineInfo, intRC, lstNetteiInf[i].ToString(), ewfHeader);
                }
            }

            //招集所表示情報
            //競技規定
            if (flgStart)
            {
                // Continuing the example: rows 6 and 5 are blanked, then the two rules are written
                // again on rows 6 and 7. The rules block now ends on the same row as the schedule,
                // and the rule below covers both.
                if (BF_flgStart)
                {
                    ewfHeader.Clear();
                    ewfHeader.SetFontSize = intKakkoMoji;
                    ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                    for (int i = 0; i <= lstRekidaiInf.Count - 1; i++)
                    {
                        exlParamExcelFile.Write2(intStart - i, 1, string.Empty, ewfHeader);
                    }

                    int intLinerf = intLineInfo - lstRekidaiInf.Count;
                    for (int i = 0; i <= lstRekidaiInf.Count - 1; i++)
                    {
                        intLinerf = intLinerf + 1;
                        exlParamExcelFile.Write2(intLinerf, 1, lstRekidaiInf[i].ToString(), ewfHeader);
                    }
                }
            }

            //線
            exlParamExcelFile.Line(intLineInfo, 1, intLineInfo, intParamRightEndColumnIndex);

            intLineInfo = intLineInfo + 1;

            //セルの列が小さいので、行の間隔を少し大きくする
            ExcelWriteFormat ewfRow = new ExcelWriteFormat();
            // Row 1 is set to 20 for the title, and rows 2 through the returned row are set to 11;
            // in the example that is rows 2 to 8.
            exlParamExcelFile.SetRowHeight(1, 1, 20, ewfRow);
            for (int i = 2; i <= intLineInfo; i++)
            {
                exlParamExcelFile.SetRowHeight(i, 1, 11, ewfRow);
            }

            LINE = intLineInfo;

            return LINE;

        }

        /// <summary>
        /// ヘッダー作成
        /// </summary>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <param name="exlParamaExcelFile"></param>
        /// <returns></returns>
        protected int Output_Header3(int intParamRightEndColumnIndex, ExcelExClass exlParamaExcelFile)
        {

            // Program and result header with fixed zones. It writes the title with optional
            // revised, reprint and result markers, the referee block at top right, schedule lines
            // at the right ending on row 7, and up to six rules lines at the left ending on the
            // rule row. The rule is on row 7 unless the schedule runs longer. It returns the row
            // after the rule, which is given a narrow height.
            int intEndLine;

            int intMoji = 16;
            int intKakkoMoji = 8;

            //破線
            if (IniCov.Visible_PrintTime)
            {
                exlParamaExcelFile.PageRightFooder();
            }

            ExcelWriteFormat ewfHeader = new ExcelWriteFormat();
            ewfHeader.SetFontSize = intMoji;
            ewfHeader.SetFontBold = true;
            ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            //大会名称、競技会名、整理番号
            Kyogimei = SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            // The revised marker and the reprint marker can both apply; when they do, the revised
            // marker comes first.
            if (ValueKaitei)
            {
                Kyogimei = Kyogimei + "［改訂］";
            }

            if (ValueRePrint)
            {
                Kyogimei = Kyogimei + "［再印刷］";
            }

            exlParamaExcelFile.Write2(1, 1, Kyogimei, ewfHeader);

            // With the observer flag, the result word is written right-aligned at the right-end
            // column of row 1. The alignment is then set back to left for later uses of ewfHeader.
            if (ValuePrintObserverFlg)
            {
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                exlParamaExcelFile.Write2(1, intParamRightEndColumnIndex, "リザルト", ewfHeader);
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            }

            //桁数指定
            XmlCov.SetParam(KirokuKbn, SyumokuKbn);

            SQL_SELa732Parameters sqlParam = new SQL_SELa732Parameters();
            sqlParam.TAIKAINO = this.ValueTAIKAINO;
            sqlParam.KYOGINO = this.ValueKYOGINO;
            sqlParam.SUBNO = this.ValueSubNo;  //2017/02/11 種目別区数対応

            SQL_SELa732 sqlResult = PrintForPrinting.ExecuteSQL_SELa732(sqlParam);
            XmlCov.SetRoundData(sqlResult.ResultSet.Tables[0]);

            string strTaiSyosai;
            string strSinpanCyo;
            string strKirokuSyu;
            string strSinpanCyoHeigou;

            SQL_TAIKAI(SyumokuKbn,
                out strTaiSyosai,
                out strSinpanCyo,
                out strKirokuSyu,
                out strSinpanCyoHeigou);

            //大会名称（大会名称の印刷＆印刷開始行位置の設定）
            if (IniCov.Visible_TaikaiSyosai)
            {
                // The details box is drawn here too, but unlike Output_Header its AfterRow is not
                // used; the rows below are counted from fixed values.
                exlParamaExcelFile.AddCommentBox(
                    strTaiSyosai,
                    mTaikaiBox.PosX,
                    mTaikaiBox.PosY,
                    (float)mTaikaiBox.Width,
                    (float)mTaikaiBox.Height,
                    "ＭＳ 明朝",
                    9
                ); //会場名
            }

            int intLine = 2;

            //競技情報
            if (IniCov.Visible_PrintReferee && !ProgramCyohyo)
            {
                ewfHeader.Clear();
                ewfHeader.SetFontSize = intKakkoMoji;
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                if (RollCallCyohyo)
                {
                    //招集所
                    exlParamaExcelFile.Write2((intLine), intParamRightEndColumnIndex, "招 集 所：" + strSinpanCyoHeigou, ewfHeader);
                    intLine = intLine + 1;
                }
                else if (KonseiFLG && !string.IsNullOrEmpty(strSinpanCyoHeigou))
                {
                    //審判長（混成）
                    exlParamaExcelFile.Write2(intLine, intParamRightEndColumnIndex, "審 判 長：" + strSinpanCyoHeigou, ewfHeader);
                    intLine = intLine + 1;
                }
                else
                {
                    //審判長
                    exlParamaExcelFile.Write2(intLine, intParamRightEndColumnIndex, "審 判 長：" + strSinpanCyo, ewfHeader);
                    intLine = intLine + 1;
                }

                //記録主任
                exlParamaExcelFile.Write2(intLine, intParamRightEndColumnIndex, "記録主任：" + strKirokuSyu, ewfHeader);
                intLine = intLine + 1;
            }

            //競技規定（プログラム表はタイトルに使用しないのでコメントする）
            int intMin = 4;
            //競技規定情報
            if (IniCov.Visible_PrintRound)
            {
                ewfHeader.Clear();
                ewfHeader.SetFontSize = intKakkoMoji;
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                //競技規定情報
                List<string> lstNetteiInf;

                // For the three listed kinds, the field schedule query is tried first. When it
                // reports no result, the general schedule list is used, which is the list every
                // other kind gets.
                if (SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_NAGASA) ||
                    SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_TAKASA) ||
                    SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_TOUTEKI))
                {
                    //フィールドの取得処理
                    if (!SQL_KyougiNitteiForFieldKyougi(out lstNetteiInf))
                    {
                        //当該処理が結果が無かった場合は、通常の処理を実施
                        SQL_NETTEI(out lstNetteiInf);
                    }
                }
                else
                {
                    //種目区分の情報を取得
                    SQL_NETTEI(out lstNetteiInf);
                }

                // Short schedules are pushed down so they end on row 7. One line: intMin becomes 6
                // and the line is written on row 7. Two lines: rows 6 and 7. Three lines: rows 5
                // to 7. Four or more lines run past row 7; for example, four lines end on row 8.
                if (lstNetteiInf.Count < 3)
                {
                    if (lstNetteiInf.Count < 2)
                    {
                        intMin += 2;
                    }
                    else
                    {
                        intMin += 1;
                    }
                }
                for (int i = 0; i <= lstNetteiInf.Count - 1; i++)
                {
                    intMin = intMin + 1;
                    exlParamaExcelFile.Write2(intMin, intParamRightEndColumnIndex, lstNetteiInf[i].ToString(), ewfHeader);
                }
            }

            // The rule row defaults to 7 and moves down only when the schedule ran past row 7. The
            // rules lines are written upward from that same row.
            int intBorderLine, intUnderLine;
            intBorderLine = 7;
            intUnderLine = 7;

            if (7 < intMin)
            {
                intUnderLine = intMin;
                intBorderLine = intMin;
            }

            //例規
            List<string> lstRekidaiInf;

            // Up to six rules lines are written upward from intUnderLine, with the last item on
            // the bottom row. With the rule on row 7 and six items, they fill rows 7 to 2. Items
            // after the sixth are not printed.
            if (SQL_Rekidai(this.SyumokuKbn, this.KirokuKbn, out lstRekidaiInf) && !ChukeijyoCyohyo)
            {
                ewfHeader.Clear();
                ewfHeader.SetFontSize = intKakkoMoji;
                ewfHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                //例規
                int intRekidaiCount = lstRekidaiInf.Count;
                if (6 < lstRekidaiInf.Count)
                {
                    intRekidaiCount = 6;
                }

                for (int i = intRekidaiCount; 0 < i; i--)
                {
                    exlParamaExcelFile.Write2(intUnderLine, 1, lstRekidaiInf[i - 1].ToString(), ewfHeader);
                    intUnderLine = intUnderLine - 1;
                }
            }

            //線
            exlParamaExcelFile.Line(intBorderLine, 1, intBorderLine, intParamRightEndColumnIndex);

            //セルの列が小さいので、行の間隔を少し大きくする
            ExcelWriteFormat ewfRow = new ExcelWriteFormat();
            exlParamaExcelFile.SetRowHeight(1, 1, 20, ewfRow);
            for (int i = 2; i <= intBorderLine; i++)
            {
                exlParamaExcelFile.SetRowHeight(i, 1, 11, ewfRow);
            }

            // The row after the rule is set to height 6 as a narrow gap and is also the returned
            // row, so the body starts on it.
            exlParamaExcelFile.SetRowHeight((intBorderLine + 1), 1, 6, ewfHeader);

            intEndLine = intBorderLine + 1;

            return intEndLine;

        }

        /// <summary>
        /// 組情報を取得し出力
        /// </summary>
        /// <param name="intParamRoundNo">取得対象競技会</param>
        /// <param name="intParamKumiNo">対象組</param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        protected bool OutputKumi(int intParamRoundNo, int intParamKumiNo, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {

            // Builds the heat name and stores its sheet-name form in m_KumiMeiForSheetMei before
            // the round check, so the stored sheet name changes even when false is returned.
            bool NAflg = false;

            string strKumiMei = CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intParamRoundNo, intParamKumiNo, out NAflg);

            string strKumi = CommonFunctions.GetKumiMeiToSheetMeiFormat(ValueKumiNo, strKumiMei, NAflg);

            m_KumiMeiForSheetMei = strKumi;

            // RoundKumiCnt reads the round data loaded by a header method. When it fails, nothing
            // is written and false tells the caller there is no heat title.
            if (!XmlCov.RoundKumiCnt(intParamRoundNo))
            {
                return false;
            }
            ExcelWriteFormat ewfTitle = new ExcelWriteFormat();
            ewfTitle.SetFontSize = 12;
            ewfTitle.SetFontBold = true;
            ewfTitle.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            // English output writes the translated heat word followed by the heat number; the
            // field kinds use the field wording. Otherwise the formatted Japanese heat name is
            // written as it is.
            if (this.IsEnglishResult())
            {
                string kumi = this.ToEnglishString("組（トラック）");
                if (this.SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_NAGASA) ||
                    this.SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_TAKASA) ||
                    this.SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_TOUTEKI))
                {
                    kumi = this.ToEnglishString("組（フィールド）");
                }
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, kumi + MyParse.TO_Char(intParamKumiNo), ewfTitle);
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strKumiMei, ewfTitle);
            }

            //行幅調整
            exlParamExcelFile.AutoFitRow(intParamRowIndex, intParamRowIndex);

            return true;

        }

        /// <summary>
        /// 組情報を取得し出力
        /// </summary>
        /// <param name="intParamRoundNo">取得対象競技会</param>
        /// <param name="intParamKumiNo">対象組</param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        protected bool OutputKumi2(int intParamRoundNo, int intParamKumiNo, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // Variant with an 11-point title and a fixed row height of 13 instead of auto-fit. The
            // height is set on the failure path too, so the row has the same spacing whether or
            // not a title is written. The sheet name here is built from the passed heat number.
            ExcelWriteFormat ewfTitle = new ExcelWriteFormat();
            bool NAflg = false;

            string strKumiMei = CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intParamRoundNo, intParamKumiNo, out NAflg);

            string strKumi = CommonFunctions.GetKumiMeiToSheetMeiFormat(intParamKumiNo, strKumiMei, NAflg);

            m_KumiMeiForSheetMei = strKumi;

            if (!XmlCov.RoundKumiCnt(intParamRoundNo))
            {

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 13, ewfTitle);
                return false;
            }

            ewfTitle.SetFontSize = 11;
            ewfTitle.SetFontBold = true;
            ewfTitle.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            if (this.IsEnglishResult())
            {
                string kumi = this.ToEnglishString("組（トラック）");
                if (this.SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_NAGASA) ||
                    this.SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_TAKASA) ||
                    this.SyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_TOUTEKI))
                {
                    kumi = this.ToEnglishString("組（フィールド）");
                }
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, kumi + MyParse.TO_Char(intParamKumiNo), ewfTitle);
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strKumiMei, ewfTitle);
            }

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 13, ewfTitle);
            return true;


        }

        /// <summary>
        /// 大会名称印刷
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        /// <param name="intParamKirokuKB"></param>
        /// <returns></returns>
        protected string SQL_Kyogimei(out int intParamShumokuKB, out int intParamKirokuKB)
        {

            // Returns the event title and, through the out parameters, its kind and record class.
            // With no matching row it returns an empty title and both codes as int.MinValue. The
            // header methods pass those values on as they are to SetParam and SQL_TAIKAI.
            string strParamKyogimei = string.Empty;

            AthleticEvents ae = new AthleticEvents();
            // The combined-event code is sent as SYUMOKUKUBUN_KON to both queries. The English and
            // Japanese queries take the same parameters, and only the first row of either is used.
            int mixedEventCode = ae.GetCode("Mixed");


            strParamKyogimei = string.Empty;
            intParamShumokuKB = int.MinValue;
            intParamKirokuKB = int.MinValue;

            if ( IsEnglishResult() )
            {
                SQL_SELb730 SQLEventResult = PrintForPrinting.ExecuteSQL_SELb730( new SQL_SELb730Parameters()
                {
                    TAIKAINO = this.ValueTAIKAINO,
                    KYOGINO  = this.ValueKYOGINO,
                    SYUMOKUNO_SUB = this.ValueSubNo,
                    SYUMOKUKUBUN_KON = mixedEventCode
                } );

                if (1 <= SQLEventResult.Items.Length)
                {
                    strParamKyogimei = SQLEventResult.Items[0].KYOGIMEI;
                    intParamShumokuKB = SQLEventResult.Items[0].SYUMOKUKUBUN;
                    intParamKirokuKB = SQLEventResult.Items[0].KIROKUKUBUN;

                    SyumokuKbnID = ae.GetId(intParamShumokuKB);
                }
            }
            else
            {
                SQL_SELa703 SQLEventResult = PrintForPrinting.ExecuteSQL_SELa703( new SQL_SELa703Parameters()
                {
                    TAIKAINO = this.ValueTAIKAINO,
                    KYOGINO  = this.ValueKYOGINO,
                    SYUMOKUNO_SUB = this.ValueSubNo,
                    SYUMOKUKUBUN_KON = mixedEventCode
                } );

                if (1 <= SQLEventResult.Items.Length)
                {
                    strParamKyogimei = SQLEventResult.Items[0].KYOGIMEI;
                    intParamShumokuKB = SQLEventResult.Items[0].SYUMOKUKUBUN;
                    intParamKirokuKB = SQLEventResult.Items[0].KIROKUKUBUN;

                    SyumokuKbnID = ae.GetId(intParamShumokuKB);
                }                
            }

            return strParamKyogimei;

        }
       
        /// <summary>
        /// 競技用帳票のブック名の取得
        /// ※決勝・敢闘賞用帳票のﾌﾞｯｸ名で使用
        /// </summary>
        /// <returns>作成する帳票名</returns>
        protected string GetFileNameForKyougiPrint()
        {
            // Builds a book name from the first row of SQL_SELb714, or returns an empty string
            // when there is none. Example: SEIBETUNO 1, PRINTNO1 5, PRINTNO 12, ID 3 and title
            // "100m" give "100501203_100m". PadLeft only adds zeros, so longer numbers keep all
            // their digits.
            string strParamKyogimei = string.Empty;

            SQL_SELb714Parameters sqlParams = new SQL_SELb714Parameters()
            {
                TAIKAINO = ValueTAIKAINO,
                KYOGINO = ValueKYOGINO,
                SUBNO = ValueSubNo
            };

            SQL_SELb714 sqlResults = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SELb714(sqlParams);

            if (sqlResults.Items.Length > 0)
            {
                strParamKyogimei = string.Format("{0}{1}{2}{3}_{4}",
                    sqlResults.Items[0].SEIBETUNO.ToString(),
                    sqlResults.Items[0].PRINTNO1.ToString().PadLeft(3, '0'),
                    sqlResults.Items[0].PRINTNO.ToString().PadLeft(3, '0'),
                    sqlResults.Items[0].ID.ToString().PadLeft(2, '0'),
                    sqlResults.Items[0].KYOGIMEI.ToString());
            }

            return strParamKyogimei;
        }
        
        /// <summary>
        /// 大会情報取得
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        /// <param name="strParamTaikaiShousai"></param>
        /// <param name="strParamShinpanChou"></param>
        /// <param name="strParamKirokuShunin"></param>
        /// <param name="strParamShinpanChou2"></param>
        /// <remarks></remarks>
        protected void SQL_TAIKAI(int intParamShumokuKB, out string strParamTaikaiShousai, out string strParamShinpanChou, out string strParamKirokuShunin, out string strParamShinpanChou2)
        {

            // Reads the tournament row by ValueTAIKAINO alone. An empty result throws with the
            // tournament number in the message, so every header method stops there instead of
            // printing blank names.
            SQL_SELa704Parameters sqlParams = new SQL_SELa704Parameters();
            sqlParams.TAIKAINO = this.ValueTAIKAINO;

            SQL_SELa704 sqlResults = PrintForPrinting.ExecuteSQL_SELa704(sqlParams);

            if (sqlResults.Items.Length < 1)
            {
                throw new Exception("大会情報の取得に失敗しました。\n大会NO:" + this.ValueTAIKAINO)
                {
                    Source = "MiteVio.DRADEBEX.UtilityEfml.Printing.BaseExecute.SQL_TAIKAI(int SyumokuKbn, out string TaikaiSyosai, out string SinpanCyo,out string KirokuSyunin, out string SinpanCyo2))"
                };
            }

            strParamTaikaiShousai = GetOriginalSyousai(sqlResults.Items[0].SYOSAI);
            // XmlCov.Sinpan picks the referee for the given kind from this row; the combined-event
            // branch below calls it again with the combined code.
            strParamShinpanChou = XmlCov.Sinpan(intParamShumokuKB, sqlResults.ResultSet.Tables[0].Rows[0]);
            strParamKirokuShunin = sqlResults.Items[0].KIROKU_SYUNIN;

            //混成種目および招集所表示時は、審判長(総集所)を別途設定
            if (RollCallCyohyo)
            {
                // The last out value is the second name the headers can print: the roll-call
                // supervisor on roll-call sheets, the combined-event referee for combined events,
                // and otherwise empty. For combined events an empty value makes the header fall
                // back to the event referee.
                strParamShinpanChou2 = sqlResults.Items[0].SINPAN_SYOSYUJO;
            }
            else if (KonseiFLG)
            {
                AthleticEvents ae = new AthleticEvents();
                int mixedEventCode = ae.GetCode("Mixed");

                strParamShinpanChou2 = XmlCov.Sinpan(mixedEventCode, sqlResults.ResultSet.Tables[0].Rows[0]);
            }
            else
            {
                strParamShinpanChou2 = string.Empty;
            }

        }

        /// <summary>
        /// 競技規定を取得します。
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        /// <param name="intParamKirokuKB"></param>
        /// <param name="lstParamRekidaiInf"></param>
        /// <returns>True:成功  False:失敗</returns>
        /// <remarks></remarks>
        protected bool SQL_Rekidai(int intParamShumokuKB, int intParamKirokuKB, out List<string> lstParamRekidaiInf)
        {
            // Fetches the rules rows for this event and sub number, and CommonSQL.RekidaiList
            // turns them into print lines for the given kind and record class. The bool result
            // decides whether the headers print rules lines at all.
            lstParamRekidaiInf = new List<string>();

            SQL_SELa705 sqlResults = SQL_Rekidai(ValueTAIKAINO, ValueKYOGINO, ValueSubNo);

            CommonSQL mySql = new CommonSQL();
            return mySql.RekidaiList(intParamShumokuKB, intParamKirokuKB, sqlResults.ResultSet.Tables[0], out lstParamRekidaiInf);
        }

        /// <summary>
        /// 競技規定を取得します。
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        /// <param name="intParamKirokuKB"></param>
        /// <param name="lstParamRekidaiInf"></param>
        /// <param name="blnParamIsMixedTotal">TRUE：混成の合計記録表の場合</param>
        /// <returns>True:成功  False:失敗</returns>
        /// <remarks></remarks>
        protected bool SQL_Rekidai(int intParamShumokuKB, int intParamKirokuKB, out List<string> lstParamRekidaiInf, bool blnParamIsMixedTotal)
        {
            // Same as the overload without the flag, but it queries with sub number 0 instead of
            // ValueSubNo.
            lstParamRekidaiInf = new List<string>();

            SQL_SELa705 sqlResults = SQL_Rekidai(ValueTAIKAINO, ValueKYOGINO, 0);

            CommonSQL mySql = new CommonSQL();
            return mySql.RekidaiList(intParamShumokuKB, intParamKirokuKB, sqlResults.ResultSet.Tables[0], out lstParamRekidaiInf);
        }

        /// <summary>
        /// 競技規定を取得します。
        /// 競技規定のタイトルをList<Rekidai>で返却
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        /// <param name="intParamKirokuKB"></param>
        /// <param name="lstParamRekidaiInf"></param>
        /// <param name="lstParamRekidaiLapInf">競技規定(ラップ用)</param>
        /// <returns>True:成功  False:失敗</returns>
        /// <remarks></remarks>
        protected bool SQL_Rekidai(int intParamShumokuKB, int intParamKirokuKB, out List<string> lstParamRekidaiInf, out List<Rekidai> lstParamRekidaiLapInf)
        {
            // Besides the string list, returns the first rows as Rekidai values; the loop stops
            // after index 1, so that list holds at most two entries. The string list is built from
            // the full result, as in the other overloads.
            lstParamRekidaiInf = new List<string>();

            SQL_SELa705 sqlResults = SQL_Rekidai(ValueTAIKAINO, ValueKYOGINO, ValueSubNo);

            //競技規定(ラップ用)
            lstParamRekidaiLapInf = new List<Rekidai>();

            Rekidai Rowlst;

            for (int i = 0; i < sqlResults.Items.Length; i++)
            {
                Rowlst.NO = sqlResults.Items[i].REKIDAINO;
                Rowlst.Title = sqlResults.Items[i].COMMENTMEI;
                Rowlst.KirokuFLG = sqlResults.Items[i].SOKUTEI;
                lstParamRekidaiLapInf.Add(Rowlst);            
                if (1 <= i)
                {
                    break;
                }
            }

            CommonSQL mySql = new CommonSQL();
            return  mySql.RekidaiList(intParamShumokuKB, intParamKirokuKB, sqlResults.ResultSet.Tables[0], out lstParamRekidaiInf);
        }

        /// <summary>
        /// 競技規定を取得します。(※種目別順位以外で使用してください)
        /// </summary>
        /// <param name="intParamTAIKAINO"></param>
        /// <param name="intParamKYOGINO"></param>
        /// <param name="intParamSABUNO"></param>
        /// <returns></returns>
        protected SQL_SELa705 SQL_Rekidai(int intParamTAIKAINO, int intParamKYOGINO, int intParamSABUNO)
        {
            // KYOGINO starts as the passed event number. If SQL_SELab01 reports exactly one match
            // for that number as a combined number, SQL_SEL1504 supplies the paired event number
            // and the rules are read for that event instead. Both queries are read from their
            // first row, so each must return one.
            int KYOGINO = intParamKYOGINO;

            SQL_SELab01Parameters paramKoku = new SQL_SELab01Parameters()
            {
                TAIKAINO = intParamTAIKAINO,
                GATTAINO = intParamKYOGINO,
            };
            SQL_SELab01 sqlResultKoku = PrintCommon.ExecuteSQL_SELab01(paramKoku);

            if (sqlResultKoku[0].COUNT == 1)    
            {   //複合コードを渡し、且つコードは一つ(複合競技会は一つしかないので、UNIT.0で取ってくる)
                //「1.」更に対となる競技会コードを渡して、競技成績情報を抽出
                SQL_SEL1504Parameters _param = new SQL_SEL1504Parameters()
                {
                    TAIKAINO = intParamTAIKAINO,
                    GATTAINO = intParamKYOGINO
                };
                SQL_SEL1504 sqlResult = CombineEvents.ExecuteSQL_SEL1504(_param);
                //「2.」取得した競技会情報で大会NOと競技NOを取得
                KYOGINO = sqlResult[0].KYOGINO;  //競技会NOを取得した競技会NOに設定
            }





            SQL_SELa705Parameters sqlParams = new SQL_SELa705Parameters();
            sqlParams.TAIKAINO = intParamTAIKAINO;
            sqlParams.KYOGINO = KYOGINO;
            sqlParams.SABUNO = intParamSABUNO;
            SQL_SELa705 sqlResults = PrintForPrinting.ExecuteSQL_SELa705(sqlParams);

            return sqlResults;
        }

        /// <summary>
        /// 決定情報を取得します。
        /// </summary>
        /// <param name="lstParamRoundInf"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected bool SQL_NETTEI(out List<string> lstParamRoundInf)
        {
            // Schedule lines for the current event and sub number, built by CommonSQL.NetteiList.
            // The header methods use only the list, and its count drives where the lines are
            // placed.
            SQL_SELa706Parameters sqlParams = new SQL_SELa706Parameters();
            sqlParams.TAIKAINO = ValueTAIKAINO;
            sqlParams.KYOGINO = ValueKYOGINO;
            sqlParams.SUBNO = ValueSubNo; //2017/02/11 種目別区数対応

            SQL_SELa706 sqlResults = PrintForPrinting.ExecuteSQL_SELa706(sqlParams);

            CommonSQL mySql = new CommonSQL();
            return mySql.NetteiList(sqlResults.ResultSet.Tables[0], out lstParamRoundInf);
        }

        /// <summary>
        /// Schedule lines for the field kinds, built from SQL_SELb713 with KonseiFLG passed
        /// through. The result is passed on from CommonSQL as it is; false makes Output_Header3
        /// fall back to SQL_NETTEI.
        /// </summary>
        protected bool SQL_KyougiNitteiForFieldKyougi(out List<string> lstParamRoundKumiList)
        {
            //解決できないためBoolean型の初期化
            bool bRet = false;

            SQL_SELb713Parameters _Parm = new SQL_SELb713Parameters();

            _Parm.TAIKAINO = ValueTAIKAINO;
            _Parm.KYOGINO = ValueKYOGINO;
            _Parm.SUBNO = ValueSubNo;

            SQL_SELb713 _Rtn = PrintForPrinting.ExecuteSQL_SELb713(_Parm);

            CommonSQL mySql = new CommonSQL();

            bRet = mySql.GetKyougiNitteiInfForFiledKyougi(KonseiFLG, _Rtn.ResultSet.Tables[0], out lstParamRoundKumiList);

            if (bRet == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Looks up the stored record for the athlete whose tournament, event, sub, round, heat and
        /// lane are in the given row, and formats it with the current kind and record class. It
        /// returns an empty string when there is no row. EXTEND2 goes into the same Write_Kiroku
        /// argument that ExistsDuplicateKiroku fills with KIROKUFLG.
        /// </summary>
        protected string GetKirokuBf(DataRow dtrParamKyougishaInf)
        {
            SQL_SELa701Parameters sqlParams = new SQL_SELa701Parameters();
            sqlParams.TAIKAINO = MyParse.TO_Int(dtrParamKyougishaInf["TAIKAINO"]);
            sqlParams.KYOGINO = MyParse.TO_Int(dtrParamKyougishaInf["KYOGINO"]);
            sqlParams.SUBNO = MyParse.TO_Int(dtrParamKyougishaInf["SUBNO"]);
            sqlParams.ROUNDNO = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);
            sqlParams.KUMINO = MyParse.TO_Int(dtrParamKyougishaInf["KUMINO"]);
            sqlParams.LANE = MyParse.TO_Int(dtrParamKyougishaInf["LANE"]);

            SQL_SELa701 sqlResults = PrintForPrinting.ExecuteSQL_SELa701(sqlParams);

            if (sqlResults.Items.Length <= 0)
            {
                return string.Empty;
            }

            decimal KIROKU = sqlResults.Items[0].KIROKU;
            int EXTEND2 = MyParse.TO_Int(sqlResults.Items[0].EXTEND2);

            string KirokuBf = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, KIROKU, EXTEND2);

            return KirokuBf;
        }

        /// <summary>
        /// 指定の条件にて前の競技会が存在するか確認
        /// </summary>
        /// <param name="intParamTakaiNo">対象大会ｺｰﾄﾞ</param>
        /// <param name="intParamKyougiNo">対象競技ｺｰﾄﾞ</param>
        /// <param name="intParamSubNo">種目別区数</param>
        /// <param name="intParamRoundNo">対象現在競技会通し</param>
        /// <returns>TRUE：対象競技会の前の競技会が存在</returns>
        /// <remarks></remarks>
        internal bool ExistsPreviusRound(int intParamTakaiNo, int intParamKyougiNo, int intParamSubNo, int intParamRoundNo)
        {
            // Reads the total round count from ROUNDSUU of the first row, then asks
            // GetPreviousRoundCode for the round before the given one. Any returned code of 0 or
            // above counts as existing, so -1 is the only "no earlier round" value.
            bool bReturnValue = false;

            //競技成績情報より全競技会数を取得して、前競技会が存在するかどうかの判定を行なう
            SQL_SEL0416Parameters sqlParams = new SQL_SEL0416Parameters();
            sqlParams.TAIKAINO = intParamTakaiNo;
            sqlParams.KYOGINO = intParamKyougiNo;
            sqlParams.SUBNO = intParamSubNo;

            SQL_SEL0416 sqlResults = RollCall.ExecuteSQL_SEL0416(sqlParams);

            int intAllRoundCount = sqlResults[0].ROUNDSUU;


            //前競技会の取得
            int intPreRoundCode = GetPreviousRoundCode(intAllRoundCount, intParamRoundNo);

            if (intPreRoundCode >= 0)
            {
                bReturnValue = true;
            }

            return bReturnValue;
        }

        /// <summary>
        /// 対象競技会で前の競技会があった場合に印刷したLine
        /// </summary>
        /// <param name="intParamRoundNo">対象 競技会</param>
        /// <returns>除外した選手Lineの情報</returns>
        internal string GetLaneShingaiString(int intParamKyougiNo, int intParamRoundNo, string strParamExtend7)
        {
            // EXTEND7 holds "event,round" pairs separated by "/". The lane marker is returned as
            // soon as one pair matches; otherwise the result is empty. Empty segments are skipped.
            string strLaneText = string.Empty;

            string[] arrExtend7 = strParamExtend7.Split('/');

            foreach (string keyValue in arrExtend7)
            {
                if (!keyValue.Equals(string.Empty))
                {
                    string[] arrExtend7_Sub = keyValue.Split(',');

                    // Pairs with fewer than two parts or an empty part are skipped. A part that is
                    // not a number makes Convert.ToInt32 throw.
                    if ((arrExtend7_Sub.Length > 1) && (!arrExtend7_Sub[0].Equals(string.Empty)) && (!arrExtend7_Sub[1].Equals(string.Empty)))
                    {
                        int KyougiNo = Convert.ToInt32(arrExtend7_Sub[0]);
                        int RoundNo = Convert.ToInt32(arrExtend7_Sub[1]);

                        // Only a pair for the same event in an earlier round counts; pairs for the
                        // current or a later round are ignored. Example: "12,1/12,3" with event 12
                        // and round 2 matches on "12,1" and returns the marker.
                        if (KyougiNo.Equals(intParamKyougiNo) && RoundNo < intParamRoundNo)  //2017/02/13 種目別区数対応
                        {
                            //小票に印刷する文字列（(L)固定・多言語しない）
                            strLaneText = CS_BIKOU_LANE_SHINGAI_L;
                            break;
                        }
                    }
                }
            }

            return strLaneText;
        }

        /// <summary>
        /// Maps each SQL_SEL0423 row whose short name is the yellow-card code or "L" to its display
        /// marker, keeping the query order. That order becomes the order of the remarks in
        /// GetBikoStrting. Rows with other short names add nothing.
        /// </summary>
        internal List<string> GetBikoCommentSortList()
        {
            List<string> strResult = new List<string>();

            SQL_SEL0423 sqlResult = RollCall.ExecuteSQL_SEL0423();

            foreach (SQL_SEL0423Unit row in sqlResult)
            {
                if (row.COMMENTRYAKU.Equals(CS_YELLOW_CARD_COMMENT))
                {
                    strResult.Add(CS_YELLOW_CARD_COMMENT_DISP);
                }
                if (row.COMMENTRYAKU.Equals("L"))
                {
                    strResult.Add(CS_BIKOU_LANE_SHINGAI_L);
                }
            }

            return strResult;
        }

        /// <summary>
        /// EXTEND8 holds "event,sub,round". The yellow-card marker is returned when that triple
        /// differs from the current one and suppressed when it names the current round. Example:
        /// "12,0,3" checked against event 12, sub 0, round 3 gives an empty string, while round 4
        /// gives the marker. Any other part count gives an empty string, and non-numeric parts
        /// throw.
        /// </summary>
        internal string GetYellowCardStrings(int intParamKyougiNo, int intParamSubNo , int intParamRoundNo, string strParamExtend8)
        {
            string strResult = string.Empty;

            string[] arrExtend8 = strParamExtend8.Split(',');

            //2017/02/01 種目別区数対応 arrary数を3に変更
            if (arrExtend8.Length == 3)
            {
                if (Convert.ToInt32(arrExtend8[0]) == intParamKyougiNo && Convert.ToInt32(arrExtend8[1]) == intParamSubNo && Convert.ToInt32(arrExtend8[2])  == intParamRoundNo)
                {
                    strResult = string.Empty;
                }
                else
                {
                    strResult = CS_YELLOW_CARD_COMMENT_DISP;
                }
            }

            return strResult;
        }

        /// <summary>
        /// Builds a comma-joined remark in the order of m_BikoCommentSortList. The yellow-card
        /// entry uses GetYellowCardStrings. The lane entry needs both m_blnExistsPreRound and a
        /// match from GetLaneShingaiString. Example: with the yellow card listed before the lane
        /// marker and both applying, the result is the yellow-card text followed by ",(L)". A
        /// yellow card listed after another remark is added as ",(YC)".
        /// </summary>
        internal string GetBikoStrting(int paramKyogiNo, int paramSubNo,int paramRoundNo, string extend7, string extend8)
        {
            string cmtString = string.Empty;

            foreach (string chkString in m_BikoCommentSortList)
            {
                if (chkString.Equals(CS_YELLOW_CARD_COMMENT_DISP))
                {
                    if (string.IsNullOrEmpty(GetYellowCardStrings(paramKyogiNo, paramSubNo ,paramRoundNo, extend8)) == false)
                    {

                        if (string.IsNullOrEmpty(cmtString))
                        {
                            cmtString = CS_YELLOW_CARD_COMMENT_DISP;
                        }
                        else
                        {
                            cmtString = cmtString + ",(YC)";
                        }
                    }
                }

                if (chkString.Equals(CS_BIKOU_LANE_SHINGAI_L))
                {
                    if ((m_blnExistsPreRound == true) && (string.IsNullOrEmpty(GetLaneShingaiString(paramKyogiNo, paramRoundNo, extend7)) == false))
                    {

                        if (string.IsNullOrEmpty(cmtString))
                        {
                            cmtString = CS_BIKOU_LANE_SHINGAI_L;
                        }
                        else
                        {
                            cmtString = cmtString + "," + CS_BIKOU_LANE_SHINGAI_L;
                        }
                    }
                }
            }
            return cmtString;
        }

        /// <summary>
        /// 現在表示している競技の最終種目判定
        /// m_KonseiLastSyumokuFLGに格納（混成種目のみ）
        /// </summary>
        protected void GetKonseiLastSyumoku()
        {
            // Compares KONSEINO of the first row for this tournament and event with ValueSubNo.
            // Equality marks the current sub event as the last event of the combined event; an
            // empty result leaves the flag false.
            SQL_SEL0306Parameters sqlParams = new SQL_SEL0306Parameters();

            sqlParams.TAIKAINO = ValueTAIKAINO;
            sqlParams.KYOGINO = ValueKYOGINO;

            SQL_SEL0306 _rtn = ProgramOrganization.ExecuteSQL_SEL0306(sqlParams);

            m_KonseiLastSyumokuFLG = false;

            if (_rtn.Items.Length > 0)
            {
                if (_rtn.Items[0].KONSEINO == ValueSubNo)
                {
                    m_KonseiLastSyumokuFLG = true;
                }
            }

        }

        /// <summary>
        /// 随時対象競技会の登録時刻計測証明書の判定
        /// </summary>
        /// <param name="paramKyogiNo">対象競技会ＮＯ</param>
        /// <param name="paramRoundNo">対象回数NO</param>
        /// <param name="paramSubNo">種目別区数</param>
        /// <returns>True:随時競争有 Flase : 隋時競争無</returns>
        /// <remarks>TVのWHERE句のEXISTはNULL処理の説明不明で使用中止</remarks>
        protected bool IsAnyTimeRaceRegKyogi(int paramKyogiNo, int paramSubNo, int paramRoundNo)
        {
            // Only CNT of the first result row is read. No rows, or a count of 0, gives false.
            bool blnReturnValue = false;

            SQL_SELa742Parameters sqlParams = new SQL_SELa742Parameters();
            sqlParams.TAIKAINO = ValueTAIKAINO;
            sqlParams.KYOGINO = paramKyogiNo;
            sqlParams.SUBNO = paramSubNo;   //2017/02/07 種目別区数追加 
            sqlParams.ROUNDNO = paramRoundNo;


            SQL_SELa742 sqlSyukei = PrintForPrinting.ExecuteSQL_SELa742(sqlParams);

            int intCnt = 0;
            foreach (SQL_SELa742Unit sqlunit in sqlSyukei)
            {
                intCnt = sqlunit.CNT;
                break;
            }

            if (0 < intCnt)
            {
                blnReturnValue = true;
            }

            return blnReturnValue;

        }

        /// <summary>
        /// 指定の競技回数の集計NOを得る
        /// </summary>
        /// <param name="intParamKyougiNo">対象競技会ＮＯ</param>
        /// <param name="intParamRoundNo">対象決勝回数ＮＯ</param>
        /// <param name="intParamSubNo">種目別区数追加 </param>
        /// <remarks></remarks>
        protected SQL_SELa743 GetAnyTimeRaceSyukeiNo(int paramKyogiNo, int paramSubNo, int paramRoundNo)
        {
            // Returns the raw result. The tournament comes from ValueTAIKAINO, while event, sub
            // and round come from the arguments.
            SQL_SELa743Parameters sqlParams = new SQL_SELa743Parameters();
            sqlParams.TAIKAINO = ValueTAIKAINO;
            sqlParams.KYOGINO = paramKyogiNo;
            sqlParams.SUBNO = paramSubNo;   //2017/02/07 種目別区数追加 
            sqlParams.ROUNDNO = paramRoundNo;

            return PrintForPrinting.ExecuteSQL_SELa743(sqlParams);
        }

        /// <summary>
        /// 指定の集計情報を得る
        /// </summary>
        /// <param name="intParamSyukeiNo">集計NO</param>
        /// <returns>集計情報</returns>
        protected SQL_SELa744 GetAnyTimeRaceSyukeiRegInfo(int paramSyukeiNo)
        {
            // Returns the raw tally row set for the given tally number in the current tournament.
            SQL_SELa744Parameters sqlParams = new SQL_SELa744Parameters();
            sqlParams.TAIKAINO = ValueTAIKAINO;
            sqlParams.SYUKEINO = paramSyukeiNo;

            return PrintForPrinting.ExecuteSQL_SELa744(sqlParams);
        }

        /// <summary>
        /// 集計結果TOP8情報抽出
        /// </summary>
        /// <param name="intParamSyukeiNo">対象集計NO</param>
        /// <remarks></remarks>
        protected SQL_SELa745 GetAnyTimeRaceSyukeiKekkaTop8(int paramSyukeiNo)
        {
            // Returns the raw top-eight rows for the given tally number in the current tournament.
            SQL_SELa745Parameters sqlParams = new SQL_SELa745Parameters();
            sqlParams.TAIKAINO = ValueTAIKAINO;
            sqlParams.SYUKEINO = paramSyukeiNo;

            return PrintForPrinting.ExecuteSQL_SELa745(sqlParams);
        }

        /// <summary>
        /// 渡されたDataViewの順位にＤＢ値コードから漢字に変更
        /// </summary>
        /// <param name="dtvParamSource">DataView 結果情報</param>
        /// <remarks></remarks>
        protected void ResultCovJyuni(DataView dtvParamSource)
        {
            //Sortを解除
            dtvParamSource.Sort = null;

            //Filter条件をクリア
            string jyuniTrue = dtvParamSource.RowFilter;
            // A filter on JYUNI is dropped so every row is converted; IndexOf >= 0 also covers a
            // filter that starts with "JYUNI".
            if (!string.IsNullOrEmpty(jyuniTrue) && 0 <= jyuniTrue.IndexOf("JYUNI"))
            {
                dtvParamSource.RowFilter = null;
            }

            // Sort is cleared first because writing JYUNI while the view is sorted on it can move
            // rows between indexes during this index-based loop. Removing a JYUNI filter likewise
            // keeps rows from dropping out of the view as their values change. JyuniCovStart runs
            // once, before the per-row JyuniCov calls.
            XmlCov.JyuniCovStart();
            for (int row = 0; row < dtvParamSource.Count; row++)
            {
                DataRow dtrParamSource = dtvParamSource[row].Row;

                int intParamJyuni = MyParse.TO_Int(dtrParamSource["JYUNI"]);
                int intOpenFLG = MyParse.TO_Int(dtrParamSource["OPENFLG"]);
                int intParamSyukketsu = MyParse.TO_Int(dtrParamSource["SYUKKETU"]);

                //順位を置き換え
                dtrParamSource["JYUNI"] = XmlCov.JyuniCov(intParamJyuni, intOpenFLG, intParamSyukketsu, MyParse.TO_Decimal(dtrParamSource["KIROKU"]));
            }

            // After conversion the view is sorted by round, heat, converted rank and lane. The
            // saved filter is put back only when the view now has none, which happens when it was
            // cleared above or was empty to begin with. A filter without JYUNI is never touched.
            dtvParamSource.Sort = "ROUNDNO,KUMINO,JYUNI,LANE";

            //2009/12/2 ログから渡された物をクリアされたので追加

            //Filter条件再設定
            if (string.IsNullOrEmpty(dtvParamSource.RowFilter))
            {
                dtvParamSource.RowFilter = jyuniTrue;
            }

        }

        /// <summary>
        /// Excelのシートの名称につけられない文字を変換します。
        /// </summary>
        /// <param name="strParamSheetName">変換対象シートの名称</param>
        /// <remarks></remarks>
        protected void SheetMeiCheck(ref string strParamSheetName)
        {
            // Characters that Excel does not allow in sheet names, and their full-width
            // look-alikes, are each replaced with "-". Example: "1組:A/B" becomes "1組-A-B". The
            // string is changed in place through ref.
            strParamSheetName = strParamSheetName.Replace(":", "-");
            strParamSheetName = strParamSheetName.Replace(@"\", "-");
            strParamSheetName = strParamSheetName.Replace("/", "-");
            strParamSheetName = strParamSheetName.Replace("?", "-");
            strParamSheetName = strParamSheetName.Replace("*", "-");
            strParamSheetName = strParamSheetName.Replace("[", "-");
            strParamSheetName = strParamSheetName.Replace("]", "-");

            strParamSheetName = strParamSheetName.Replace("：", "-");
            strParamSheetName = strParamSheetName.Replace("￥", "-");
            strParamSheetName = strParamSheetName.Replace("／", "-");
            strParamSheetName = strParamSheetName.Replace("？", "-");
            strParamSheetName = strParamSheetName.Replace("＊", "-");

        }

        /// <summary>
        /// チェックメソッド
        /// </summary>
        /// <param name="dtvParamSource">チェック対象のDataView</param>
        /// <returns>問題なしがTrue</returns>
        protected bool ProgramListCheck(ref DataView dtvParamSource)
        {
            // Delegates to ResultSort built from ValueSortID, passing 0 and SyumokuKbn. SyumokuKbn
            // holds whatever the last SQL_Kyogimei call set.
            ResultSort mySort = new ResultSort(ValueSortID);

            return mySort.PrintKIROKUNullCheck(ref dtvParamSource, 0, SyumokuKbn);
        }


        /// <summary>
        /// 無印出力判定
        /// </summary>
        /// <remarks></remarks>
        protected bool CheckNMFLG(int intParamRoundNo, int intParamKumiNo, int intParamLane)
        {
            // Reads the lane's entry for this round and heat, then the event's kind from
            // SQL_SELa70a. With no event row the answer is false; otherwise XmlCov.NMChk decides
            // from the lane data, the round and that kind.
            SQL_SELa734Parameters sqlParams_1 = new SQL_SELa734Parameters();
            sqlParams_1.TAIKAINO = ValueTAIKAINO;
            sqlParams_1.KYOGINO = ValueKYOGINO;
            sqlParams_1.SUBNO = ValueSubNo;  //2017/02/07 種目別区数対応
            sqlParams_1.ROUNDNO = intParamRoundNo;
            sqlParams_1.KUMINO = intParamKumiNo;
            sqlParams_1.LANE = intParamLane;
            SQL_SELa734 sqlResult_After = PrintForPrinting.ExecuteSQL_SELa734(sqlParams_1);

            SQL_SELa70aParameters sqlParams_2 = new SQL_SELa70aParameters();
            sqlParams_2.TAIKAINO = ValueTAIKAINO;
            sqlParams_2.KYOGINO = ValueKYOGINO;
            SQL_SELa70a sqlResult_Before = PrintForPrinting.ExecuteSQL_SELa70a(sqlParams_2);

            if (sqlResult_Before.Items.Length <= 0)
            {
                return false;
            }

            return XmlCov.NMChk(sqlResult_After.ResultSet.Tables[0], intParamRoundNo, sqlResult_Before.Items[0].SYUMOKUKUBUN);
        }

        /// <summary>
        /// 指定の競技回数情報の確定情報を得る
        /// </summary>
        /// <param name="intParamKyougiNo"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamKumiNo"></param>
        /// <remarks></remarks>
        protected bool KyogiFlgCheck(int intParamKyougiNo, int intParamSubNo, int intParamRoundNo, int intParamKumiNo)
        {
            // Returns true only when the first row's KYOGIFLG equals the Completed code from
            // EventState. No row, or any other state, gives false.
            SQL_SEL0c08Parameters sqlParams = new SQL_SEL0c08Parameters();
            sqlParams.TAIKAINO = ValueTAIKAINO;
            sqlParams.KYOGINO = intParamKyougiNo;
            sqlParams.SUBNO = intParamSubNo;  //2017/02/01 種目別区数対応
            sqlParams.ROUNDNO = intParamRoundNo;
            sqlParams.KUMINO = intParamKumiNo;

            SQL_SEL0c08 sqlResult = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c08(sqlParams);

            if (sqlResult.Items.Length <= 0)
            {
                return false;
            }

            if (sqlResult.Items[0].KYOGIFLG == EventState.GetCode("Completed"))
            {
                return true;
            }
            return false;
        }

        #region 複勝組競技時計で重複する記録値があるかチェック

        /// <summary>
        /// 複勝組競技時計で重複する記録値があるかチェック（※組別 or 全体で）
        /// </summary>
        /// <param name="dtrParamResult_CurrentRow">対象行</param>
        /// <param name="dtbParamResultInf">結果情報テーブル</param>
        /// <param name="blnParamIsTargetKumiAll">True:全体  False:組別</param>
        /// <returns></returns>
        protected bool ExistsDuplicateKiroku(DataRow dtrParamResult_CurrentRow, DataTable dtbParamResultInf, bool blnParamIsTargetKumiAll)
        {
            // Only automatically measured records are checked; for any other KIROKUFLG the method
            // returns false without scanning. When blnParamIsTargetKumiAll is set, the whole table
            // is scanned for the same round; otherwise only the current heat is. The scan stops at
            // the first match.
            bool blnRetval = false;

            int AutomaticMeasurement = GenericCodeMap.GroupOf("MeasurementDivision")["Auto"].Code;

            int kirokuFLG = MyParse.TO_Int(dtrParamResult_CurrentRow["KIROKUFLG"]);
            if (kirokuFLG.Equals(AutomaticMeasurement))
            {
                int roundNo = MyParse.TO_Int(dtrParamResult_CurrentRow["ROUNDNO"]);

                int kumiNo = MyParse.TO_Int(dtrParamResult_CurrentRow["KUMINO"]);
                int lane = MyParse.TO_Int(dtrParamResult_CurrentRow["LANE"]);

                decimal kiroku = MyParse.TO_Decimal(dtrParamResult_CurrentRow["KIROKU"]);
                string current_kirokuStr = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, kiroku, kirokuFLG);

                foreach (DataRow row in dtbParamResultInf.Rows)
                {
                    int memberRoundNo = MyParse.TO_Int(row["ROUNDNO"]);
                    if (memberRoundNo.Equals(roundNo))
                    {
                        int memberKumiNo = MyParse.TO_Int(row["KUMINO"]);
                        int memberLane = MyParse.TO_Int(row["LANE"]);

                        // The current row itself is recognised by its heat and lane and skipped.
                        // Other rows count only when they are in the same round and, for a
                        // per-heat check, in the same heat.
                        if (!memberKumiNo.Equals(kumiNo) || !memberLane.Equals(lane))
                        {
                            //全体の場合 or 組別の場合で、同組で比較
                            if (blnParamIsTargetKumiAll || kumiNo.Equals(memberKumiNo))
                            {
                                int memkirokuFLG = MyParse.TO_Int(row["KIROKUFLG"]);
                                if (memkirokuFLG.Equals(AutomaticMeasurement))
                                {

                                    decimal member_kiroku = MyParse.TO_Decimal(row["KIROKU"]);
                                    // Records are compared as formatted text, so two raw values
                                    // that print the same way count as duplicates.
                                    string member_kirokuStr = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, member_kiroku, kirokuFLG);

                                    if (member_kirokuStr.Equals(current_kirokuStr))
                                    {
                                        blnRetval = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return blnRetval;
        }

        #endregion

        #region 前の競技会取得処理

        /// <summary>
        /// 全競技会数と現在の競技会から前の競技会を取得
        /// </summary>
        /// <param name="intParamTotalRoundCount">全競技会数</param>
        /// <param name="intParamRoundCode_Now">現在表示対象競技会</param>
        /// <returns>前の競技会 存在しない場合には-1</returns>
        private int GetPreviousRoundCode(int intParamTotalRoundCount, int intParamRoundCode_Now)
        {
            // Maps the total round count and the current round code to the code of the round
            // before it, using a fixed chain for each total. Example: with 4 rounds, Semifinal
            // returns Quarterfinal and Quarterfinal returns FirstPreliminary. A single round, a
            // total outside 2 to 6, or a code that has no predecessor in the chain, such as the
            // first round itself, returns -1.
            int intRetVal = intParamTotalRoundCount;

            switch (intRetVal)
            {
                case 1:
                    //前競技会が無い場合は何もしない
                    return -1;

                // The chains grow with the total. 2 rounds: FirstPreliminary, Final. 3 rounds add
                // Semifinal. 4 rounds add Quarterfinal. 5 rounds add SecondPreliminary. 6 rounds
                // add ThirdPreliminary between SecondPreliminary and Quarterfinal.
                case 2:
                    if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["FirstPreliminary"].Code;
                    }
                    break;

                case 3:
                    if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["FirstPreliminary"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code;
                    }
                    break;

                case 4:
                    if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Quarterfinal"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["FirstPreliminary"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["Quarterfinal"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code;
                    }
                    break;

                case 5:
                    if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["SecondPreliminary"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["FirstPreliminary"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Quarterfinal"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["SecondPreliminary"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["Quarterfinal"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code;
                    }
                    break;

                case 6:
                    if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["SecondPreliminary"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["FirstPreliminary"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["ThirdPreliminary"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["SecondPreliminary"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Quarterfinal"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["ThirdPreliminary"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["Quarterfinal"].Code;
                    }
                    else if (intParamRoundCode_Now == GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                    {
                        return GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code;
                    }
                    break;

                default:
                    break;
            }

            return -1;
        }

        #endregion

        #region 各プロパティ

        /// <summary>
        /// 大会詳細テキストボックス情報
        /// </summary>
        protected struct TaikaiSyosaiText
        {
            /// <summary>Y軸 開始点</summary>
            public float PosY;
            /// <summary>X軸 開始点</summary>
            public float PosX;
            /// <summary>横幅</summary>
            public int Width;
            /// <summary>縦幅</summary>
            public int Height;
            /// <summary>競技規定情報 開始行</summary>
            public int AfterRow;
        }

        #endregion
    }

}
