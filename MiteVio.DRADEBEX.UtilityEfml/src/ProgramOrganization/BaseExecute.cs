/*
 * Builds the header of a per-event program sheet in Excel and gives derived classes shared helpers
 * for rank, record and tie-comment formatting. The constructor loads the advancing-comment master
 * twice: once into m_AdvancingCommentList, and once as extra rows appended to the shared comment
 * table. KyogiTitle and KyogiTitle2 write the event name, the tournament-detail box, the referee
 * lines, the recorder and round lists and the round name, then return the next free row. Inside
 * them, SQL_Kyogimei runs before SQL_TAIKAI2 and SQL_Rekidai, because it sets SyumokuKbn and
 * KirokuKbn, which both of those read. RoundChk runs last and passes lane settings on to XmlCov.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    ///--------------------------------------------------------------------------
    /// <summary>
    /// データベースからプログラム編成データ取得クラス（基本クラス）
    /// </summary>
    ///--------------------------------------------------------------------------
    internal class BaseExecute : BaseInfo
    {
        #region 定数

        /// <summary>
        /// スペアデータテーブル用フィールド名。数値・作成コメント
        /// </summary>
        private const string TB_OGField_MYCOMMENT = "MYCOMMENT";

        #endregion

        #region 構造体、クラス
        /// <summary>
        /// 記録単位構造体
        /// </summary>
        protected Common.Xml.RecordingUnits mRecordingUnits;
        /// <summary>
        /// 進出タイプ構造体
        /// </summary>
        protected Common.Xml.AdvancingType mAdvancingType;
        /// <summary>
        /// 種目構造体
        /// </summary>
        protected Common.Xml.AthleticEvents mAthleticEvents;

        /// <summary>
        /// 進出基準コメント情報クラス
        /// </summary>
        protected class ADVANCING_COMMENT_INFO
        {
            #region プロパティ

            /// <summary>コメントNO</summary>
            public int COMMENT_NO { get; set; }
            /// <summary>コメント略称</summary>
            public string COMMENT_RYAKU { get; set; }
            /// <summary>コメント意味</summary>
            public string COMMENT_IMI { get; set; }

            #endregion
        }
        #endregion
        #region メンバ変数

        /// <summary>
        /// 混成の種目区分
        /// </summary>
        protected int SyumokuKbn_Konsei;
        /// <summary>
        /// 種目区分
        /// </summary>
        protected int SyumokuKbn;
        /// <summary>
        /// 種目区分ID
        /// </summary>
        /// <remarks>
        /// プロパティ上の数字とxmlの種目区分は一緒。
        /// 毎回コードの数値を変換するのは反則っぽいので、
        /// id（項目名）で変換してクラスやメソッドを使いまわすことにしました。
        /// </remarks>
        protected string SyumokuKbnId;
        /// <summary>
        /// 記録区分
        /// </summary>
        protected int KirokuKbn;
        /// <summary>
        /// Excelに表示するとき
        /// "混成" が付くか？
        /// </summary>
        protected bool KonseiFLG;
        /// <summary>
        /// 組が表示されるか？
        /// </summary>
        protected bool KumiVisible;
        /// <summary>
        /// XML変換
        /// </summary>
        protected XmlCovert XmlCov;
        /// <summary>
        /// INI変換
        /// </summary>
        protected IniConvert IniCov;
        /// <summary>
        /// コメント
        /// </summary>
        protected CommentCollection CommentCov;
        /// <summary>
        /// 大会詳細（注意書き）
        /// </summary>
        protected TaikaiSyosaiText mTaikaiBox;
        /// <summary>
        /// 混成最終種目フラグ
        /// </summary>
        protected bool m_KonseiLastSyumokuFLG;

        /// <summary>
        /// 進出基準コメント情報リスト
        /// </summary>
        protected List<ADVANCING_COMMENT_INFO> m_AdvancingCommentList = new List<ADVANCING_COMMENT_INFO>();
        #endregion

        /// <summary>
        /// コンストラクタ処理
        /// </summary>
        internal BaseExecute()
        {
            // The XML and INI converters are created before any query runs. KonseiFLG starts
            // false, and nothing shown here sets it to anything else.
            this.XmlCov = new XmlCovert();
            this.IniCov = new IniConvert();
            this.KonseiFLG = false;

            // 進出コメント基準取得
            m_AdvancingCommentList.Clear();
            // Each row of the SEL0125 master becomes one ADVANCING_COMMENT_INFO, in the order the
            // query returns them. The list is cleared first, so it only ever holds this one load.
            SQL_SEL0125 dtSqlSel0125 = MasterMaintenance.ExecuteSQL_SEL0125();
            foreach (SQL_SEL0125Unit u in dtSqlSel0125)
            {
                ADVANCING_COMMENT_INFO advancingComment = new ADVANCING_COMMENT_INFO();
                advancingComment.COMMENT_NO = u.COMMENTNO;
                advancingComment.COMMENT_RYAKU = u.COMMENTRYAKU;
                advancingComment.COMMENT_IMI = u.COMMENTIMI;
                m_AdvancingCommentList.Add(advancingComment);
            }

            // The comment table comes from SELa713 and is held as CommentInf inside CommentCov.
            // The rows appended below are added to that same view.
            this.CommentCov = new CommentCollection();
            SQL_SELa713 dt = PrintForPrinting.ExecuteSQL_SELa713();
            this.CommentCov.GetCommentTable(dt.ResultSet.Tables[0]);

                  // This fixed offset is added to each advancing comment's number so the appended
                  // rows get COMMENTNO values apart from the loaded ones, e.g. COMMENTNO 3 becomes
                  // 99999903.
                  int m_intMyaddNO1 = 99999900;

                  // This reads PRINTNO from the last row of the loaded comment table, so SELa713
                  // must return at least one row. Each appended comment is then numbered after it,
                  // e.g. last PRINTNO 40 and COMMENTNO 3 give PRINTNO 43.
                  int m_intMyaddNO2 = Convert.ToInt32(this.CommentCov.CommentInf[this.CommentCov.CommentInf.Count - 1]["PRINTNO"].ToString());

                  // AllowNew must be true or AddNew on the DataView throws.
                  this.CommentCov.CommentInf.AllowNew = true;

                  DataRowView drow = this.CommentCov.CommentInf.AddNew();

                  SQL_SEL0125 dtSqlSel0125t = MasterMaintenance.ExecuteSQL_SEL0125();
                  foreach (SQL_SEL0125Unit u in dtSqlSel0125t)
                  {

                        // Every SEL0125 row becomes a comment-table row: COMMENTNO is offset,
                        // COMMENTMEI takes COMMENTIMI, and MYATTA starts at 0. EndEdit commits
                        // each row to the table.
                        this.CommentCov.CommentInf.AllowNew = true;
                        drow = this.CommentCov.CommentInf.AddNew();
                        drow["COMMENTNO"] = u.COMMENTNO + m_intMyaddNO1;
                        drow["COMMENTRYAKU"] = u.COMMENTRYAKU;
                        drow["COMMENTMEI"] = u.COMMENTIMI;
                        drow["PRINTNO"] = u.COMMENTNO + m_intMyaddNO2;
                        drow["MYATTA"] = 0;
                        drow.EndEdit();

                  }


        }

        #region 競技タイトル
        /// <summary>
        /// 競技タイトル
        /// </summary>
        /// <param name="intParamRightEndColumnIndex">Excelファイル上の右端</param>
        /// <param name="exlParamExcelFile">Excelファイルクラス</param>
        /// <param name="intParamHeaderEndRowIndex">ヘッダー領域の最終行</param>
        /// <returns>Excelの出力行</returns>
        protected int KyogiTitle(int intParamRightEndColumnIndex, ExcelExClass exlParamExcelFile,
            out int intParamHeaderEndRowIndex)
        {
            #region 競技情報

            #region INI情報の取得

            // This replaces the IniConvert from the constructor, so every visibility flag used in
            // this method is read from the new instance.
            IniConvert cov = new IniConvert();
            this.IniCov = cov;

            #endregion

            #region フッター

            //--- ページフッターに出力日時印字
            if (this.IniCov.Visible_PrintTime)
            {
                // The print time goes in the right page footer only when the INI flag is set.
                exlParamExcelFile.PageRightFooder();
            }

            #endregion

            #region 変数宣言・初期化

            string KyogiMei = string.Empty;
            string TaikaiSyosai, SinpanCyo, KirokuSyunin, strParamShinpanChou2;
            int Gyo = 0;

            #endregion


            //混成の種目区分を取得する
            SyumokuKbn_Konsei = this.XmlCov.AthleticEventsByMixedCode ;

            #region 競技名の出力

            //競技名の出力
            ExcelWriteFormat weiterhin = new ExcelWriteFormat();
            // The event title is written to cell (1,1) in bold 14-point, left aligned.
            weiterhin.SetFontSize = 14;
            weiterhin.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            weiterhin.SetFontBold = true;

            //SQL発行
            KyogiMei = SQL_Kyogimei();
            // KyogiMei was just fetched by SQL_Kyogimei, which also sets SyumokuKbn, KirokuKbn and
            // XmlCov's parameters. SQL_TAIKAI2 and SQL_Rekidai below depend on those values, so
            // the title query has to come first.
            exlParamExcelFile.Write2(1, 1, PrintStamp(KyogiMei), weiterhin);

            #endregion

            #region 大会情報

            //SQL発行
            SQL_TAIKAI2(SyumokuKbn, out TaikaiSyosai, out SinpanCyo, out KirokuSyunin, out strParamShinpanChou2);

            #region 大会詳細

            // When the tournament-detail box is shown, its text goes into a text box placed over
            // the sheet. Gyo then jumps to the row below that box.
            if (this.IniCov.Visible_TaikaiSyosai)
            {
                #region 大会詳細印刷領域取得

                //--- 大会詳細印刷領域取得
                try
                {
                    //レイアウト設定ファイルからポジションセット（比率）
                    mTaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                    // Position and size come from the layout settings. If any of the four values
                    // fails to convert, the catch uses all four defaults together.
                    mTaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                    mTaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                    mTaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);

                    // The header rows continue from row 7 whether the settings loaded or not.
                    mTaikaiBox.AfterRow = 7;
                }
                catch
                {
                    // These are the fallback box position and size used when the layout settings
                    // cannot be converted.
                    mTaikaiBox.PosX = (float)60;
                    mTaikaiBox.PosY = (float)15;
                    mTaikaiBox.Width = 392;
                    mTaikaiBox.Height = 100;

                    mTaikaiBox.AfterRow = 7;

                }

                #endregion

                //Excelシートにコントロールを追加する。ポジションは「cm（センチメートル）」
                exlParamExcelFile.AddCommentBox(TaikaiSyosai, mTaikaiBox.PosX, mTaikaiBox.PosY, mTaikaiBox.Width, mTaikaiBox.Height, "ＭＳ 明朝", 9);
                // Gyo holds the last row already used by the header. Later writes start from the
                // row after it.
                Gyo = mTaikaiBox.AfterRow;
            }

            #endregion

            //審判長・記録主任の出力
            ExcelWriteFormat fTemp2 = new ExcelWriteFormat();
            fTemp2.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            ExcelWriteFormat fTemp3 = new ExcelWriteFormat();
            fTemp3.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            // The referee name goes right aligned in row 2 at the right-end column, and the record
            // chief goes in row 3 below it.
            if (this.IniCov.Visible_PrintReferee)
            {
                // For a sub-event (ValueSubNo not 0), SQL_TAIKAI2 fills the combined-event
                // referee. When that name is non-empty it is printed instead of the normal
                // referee.
                if (!string.IsNullOrEmpty(strParamShinpanChou2))
                {
                    exlParamExcelFile.Write3(2, intParamRightEndColumnIndex, "審 判 長：" + strParamShinpanChou2, fTemp2, 9);
                }
                else
                {
                    exlParamExcelFile.Write3(2, intParamRightEndColumnIndex, "審 判 長：" + SinpanCyo, fTemp2, 9);
                }

                    exlParamExcelFile.Write3(3, intParamRightEndColumnIndex, "記録主任：" + KirokuSyunin, fTemp2, 9);
            }

            //記録員
            List<string> lstRekidai;
            // Recorder names are written left aligned in column 1, one per row. With no tournament
            // box they start at row 4, otherwise at row 8, because Gyo is incremented before each
            // write.
            if (SQL_Rekidai(out lstRekidai))
            {
                if (Gyo == 0)
                {
                    Gyo = 3;
                }
                for (int intCount = 0; intCount < lstRekidai.Count; intCount++)
                {
                    Gyo++;
                    exlParamExcelFile.Write3(Gyo, 1, lstRekidai[intCount].ToString(), fTemp3, 9);
                }
            }

            #region ラウンド情報永

            // If neither the box nor the recorders used any rows, Gyo is set to 3 so the round
            // lines start below the referee rows.
            if (Gyo == 0)
            {
                Gyo = 3;
            }

            if (this.IniCov.Visible_PrintRound)
            {
                List<string> lstNettei;
                SQL_KyogiRoundList(out lstNettei);
                // Round lines must end at the current Gyo; only when the list would then start too
                // high (Gyo < count + 3) do they start at row 5 instead. Example: Gyo 7 with 2
                // rounds gives Gyo 5, so rows 6 and 7 are written. Gyo 3 with 2 rounds resets Gyo
                // to 4, so rows 5 and 6 are written.
                if ((Gyo) < lstNettei.Count + 3)
                {
                    Gyo = 4;
                }
                else
                {
                    // Stepping back by the list length makes the loop below finish on the row Gyo
                    // held before this step.
                    Gyo -= lstNettei.Count;

                }
                for (int RoundCount = 0; RoundCount < lstNettei.Count; RoundCount++)
                {
                    Gyo++;
                    exlParamExcelFile.Write3(Gyo, intParamRightEndColumnIndex,
                        lstNettei[RoundCount].ToString(), fTemp2, 9);
                }
            }

            #endregion

            // A rule is drawn across the last header row. That row is also returned as the end of
            // the header area.
            exlParamExcelFile.Line(Gyo, 1, Gyo, intParamRightEndColumnIndex);
            //--- ヘッダー領域の最終行を戻します。
            intParamHeaderEndRowIndex = Gyo;


            // One blank row is left after the rule, and the round name goes on the row after that.
            // The returned value is that round-name row.
            Gyo = Gyo + 2;


            #region ラウンド名
            exlParamExcelFile.Write(Gyo, 1, SQL_Roundmei(), 12
                , true);
            #endregion
            // RoundChk runs after the round name is written. It sends this round's lane data, with
            // any lane overrides, to XmlCov for the body writers.
            RoundChk();
            #endregion

            #endregion

            //--- 呼び出し元に戻す値のセット
            return Gyo;
        }
        #endregion
        #region 競技タイトル
        /// <summary>
        /// 競技タイトル
        /// </summary>
        /// <param name="intParamRightEndColumnIndex">Excelファイル上の右端</param>
        /// <param name="exlParamExcelFile">Excelファイルクラス</param>
        /// <param name="intParamHeaderEndRowIndex">ヘッダー領域の最終行</param>
        /// <returns>Excelの出力行</returns>
        protected int KyogiTitle2(int intParamRightEndColumnIndex, ExcelExClass exlParamExcelFile,
            out int intParamHeaderEndRowIndex)
        {
            #region 競技情報

            #region INI情報の取得

            IniConvert cov = new IniConvert();
            this.IniCov = cov;

            #endregion

            #region フッター

            //--- ページフッターに出力日時印字
            if (this.IniCov.Visible_PrintTime)
            {
                exlParamExcelFile.PageRightFooder();
            }

            #endregion

            #region 変数宣言・初期化

            string KyogiMei = string.Empty;
            string TaikaiSyosai, SinpanCyo, KirokuSyunin, strParamShinpanChou2;
            int Gyo = 0;

            #endregion


            //混成の種目区分を取得する
            SyumokuKbn_Konsei = this.XmlCov.AthleticEventsByMixedCode;

            #region 競技名の出力

            //競技名の出力
            ExcelWriteFormat fmtTmp = new ExcelWriteFormat();
            // This variant uses a 16-point title. fmtTmp2 is declared here and reused later for
            // the recorder rewrite and the row heights.
            fmtTmp.SetFontSize = 16;
            fmtTmp.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            fmtTmp.SetFontBold = true;

            ExcelWriteFormat fmtTmp2 = new ExcelWriteFormat();
            fmtTmp2.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            //SQL発行
            KyogiMei = SQL_Kyogimei();
            exlParamExcelFile.Write2(1, 1, PrintStamp(KyogiMei), fmtTmp);

            //プレ版だけ出力
            if (this.ValueOutputFlg == BaseInfo.prFlgItem.AllProgramOrganization)
            {
                // Sheets are renamed only for the all-programs output. The name is event number,
                // sub number and event name, e.g. 12_3_name, and the sub number is left out when
                // ValueSubNo is 0.
                if (0 < this.ValueSubNo)
                {
                    //シート名
                    exlParamExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + this.ValueSubNo.ToString() + "_" + KyogiMei);
                }
                else
                {
                    //シート名
                    exlParamExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + KyogiMei);
                }
            }

            #endregion

            #region 大会情報

            //SQL発行
            SQL_TAIKAI2(SyumokuKbn, out TaikaiSyosai, out SinpanCyo, out KirokuSyunin,out strParamShinpanChou2);

            #region 大会詳細

            if (this.IniCov.Visible_TaikaiSyosai)
            {
                #region 大会詳細印刷領域取得

                //--- 大会詳細印刷領域取得
                try
                {
                    //レイアウト設定ファイルからポジションセット（比率）
                    mTaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                    mTaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                    mTaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                    mTaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);

                    mTaikaiBox.AfterRow = 7;
                }
                catch
                {
                    mTaikaiBox.PosX = (float)60;
                    mTaikaiBox.PosY = (float)15;
                    mTaikaiBox.Width = 392;
                    mTaikaiBox.Height = 100;

                    mTaikaiBox.AfterRow = 7;

                }

                #endregion

                //Excelシートにコントロールを追加する。ポジションは「cm（センチメートル）」
                exlParamExcelFile.AddCommentBox(TaikaiSyosai, mTaikaiBox.PosX, mTaikaiBox.PosY, mTaikaiBox.Width, mTaikaiBox.Height, "ＭＳ 明朝", 9);
                Gyo = mTaikaiBox.AfterRow;
            }

            #endregion

            //審判長・記録主任の出力
            ExcelWriteFormat fmtTmp3 = new ExcelWriteFormat();
            fmtTmp3.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            ExcelWriteFormat fmtTmp4 = new ExcelWriteFormat();
            fmtTmp4.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            if (this.IniCov.Visible_PrintReferee)
            {
                if (!string.IsNullOrEmpty(strParamShinpanChou2))
                {
                    // The layout matches KyogiTitle except that this variant uses 8-point text.
                    exlParamExcelFile.Write3(2, intParamRightEndColumnIndex, "審 判 長：" + strParamShinpanChou2, fmtTmp3, 8);
                }
                else
                {
                    exlParamExcelFile.Write3(2, intParamRightEndColumnIndex, "審 判 長：" + SinpanCyo, fmtTmp3, 8);
                }
                exlParamExcelFile.Write3(3, intParamRightEndColumnIndex, "記録主任：" + KirokuSyunin, fmtTmp3, 8);
            }

            // These flags record whether recorder lines were written and whether the round list
            // was reset to start at row 5. The two together trigger the recorder move below.
            bool blnParamIsRekidai = false;
            bool blnParamIsNettei = false;

            //記録員
            int intwkRekidaiHindex = 0;
            List<string> lstRekidai;
            if (SQL_Rekidai(out lstRekidai))
            {
                if (Gyo == 0)
                {
                    Gyo = 3;
                }
                for (int intCount = 0; intCount < lstRekidai.Count; intCount++)
                {
                    Gyo++;
                    exlParamExcelFile.Write3(Gyo, 1, lstRekidai[intCount].ToString(), fmtTmp4, 8);
                }
                blnParamIsRekidai = true;
                // This keeps the row of the last recorder line so those cells can be blanked if
                // the lines are moved.
                intwkRekidaiHindex = Gyo;

            }

            #region ラウンド情報永

            if (Gyo == 0)
            {
                Gyo = 3;
            }

            if (this.IniCov.Visible_PrintRound)
            {
                List<string> lstNettei;
                SQL_KyogiRoundList(out lstNettei);
                // The threshold here is count + 4, not count + 3 as in KyogiTitle, so a reset to
                // row 4 happens one row sooner. Example: Gyo 5 with 2 rounds resets, while Gyo 6
                // with 2 rounds gives Gyo 4 and writes rows 5 and 6.
                if ((Gyo) < lstNettei.Count + 4)
                {
                    Gyo = 4;
                    // This is set only on the reset branch. That is the case where the round list
                    // may end on a different row than the recorder list.
                    blnParamIsNettei = true;
                }
                else
                {
                    Gyo -= lstNettei.Count;

                }
                for (int RoundCount = 0; RoundCount < lstNettei.Count; RoundCount++)
                {
                    Gyo++;
                    exlParamExcelFile.Write3(Gyo, intParamRightEndColumnIndex,
                        lstNettei[RoundCount].ToString(), fmtTmp3, 8);
                }
            }
            // The recorder lines are moved so their last line sits on the same row as the last
            // round line. Example: recorders on rows 4 and 5, rounds reset to rows 5 to 7. Rows 5
            // and 4 are blanked, and the recorders are rewritten on rows 6 and 7.
            if (blnParamIsRekidai)
            {

                if (blnParamIsNettei)
                {
                    #region 記録員セルの入れ替え
                    // Clear drops the vertical-center setting. The rewritten and blanked cells use
                    // 8-point left alignment to match the recorder lines written earlier.
                    fmtTmp2.Clear();
                    fmtTmp2.SetFontSize = 8;
                    fmtTmp2.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                    for (int intCount = 0; intCount < lstRekidai.Count; intCount++)
                    {
                        // This blanks rows intwkRekidaiHindex down to intwkRekidaiHindex - count +
                        // 1, which are the rows the recorders were first written to.
                        exlParamExcelFile.Write2(intwkRekidaiHindex - intCount, 1, string.Empty, fmtTmp2);
                    }

                    // Starting at Gyo - count means the loop writes rows Gyo - count + 1 through
                    // Gyo.
                    int intRightRetsu = Gyo - lstRekidai.Count;

                    for (int intCount = 0; intCount < lstRekidai.Count; intCount++)
                    {
                        intRightRetsu++;
                        exlParamExcelFile.Write2(intRightRetsu, 1, lstRekidai[intCount].ToString(), fmtTmp2);
                    }

                    #endregion
                }
            }
            #endregion

            exlParamExcelFile.Line(Gyo, 1, Gyo, intParamRightEndColumnIndex);
            //--- ヘッダー領域の最終行を戻します。
            intParamHeaderEndRowIndex = Gyo;

            //高さ調整
            Gyo = Gyo + 2;
            // After Gyo moves to the round-name row, the rows from 2 up to the row before it get
            // height 11.
            for (int intCount = 2; intCount < Gyo; intCount++)
            {
                exlParamExcelFile.SetRowHeight(intCount, 1, 11, fmtTmp2);
            }

            #region ラウンド名
            string Roundmei = SQL_Roundmei();
            // The round-name row is written only when SQL_Roundmei returns text. When it is empty,
            // the sheet keeps the blank row.
            if (!string.IsNullOrEmpty(Roundmei))
            {
                exlParamExcelFile.Write(Gyo, 1, SQL_Roundmei(), 12
                    , true);
            }
            #endregion

            // The round-name row is then set to height 15 with left and vertically centered
            // alignment.
            fmtTmp2.Clear();
            fmtTmp2.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            fmtTmp2.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            exlParamExcelFile.SetRowHeight(Gyo, 1, 15, fmtTmp2);

            // RoundChk runs after the round name here too, as in KyogiTitle.
            RoundChk();

            #endregion

            #endregion

            //--- 呼び出し元に戻す値のセット
            return Gyo;
        }
        #endregion

        #region SQL_TAIKAI
        /// <summary>
        /// 大会情報取得
        /// </summary>
        /// <param name="TaikaiSyosai">大会詳細</param>
        /// <param name="SinpanCyo">審判長</param>
        /// <param name="KirokuSyunin">記録主任</param>
        private void SQL_TAIKAI(out string TaikaiSyosai, out string SinpanCyo, out string KirokuSyunin)
        {
            // This reads tournament data by tournament number. If SELa201 returns no row, it
            // throws with the tournament number in the message.
            SQL_SELa201Parameters prms = new SQL_SELa201Parameters();
            prms.TAIKAINO = this.ValueTAIKAINO;

            SQL_SELa201 rs = PrintForProgramOrganization.ExecuteSQL_SELa201(prms); 
            
            if (rs.Items.GetLength(0) <= 0)
            {
                //SQLが失敗
                Exception cex = new Exception
                ("大会情報の取得に失敗しました。\n"
                + "大会NO:" + this.ValueTAIKAINO.ToString());
                cex.Source = "MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.BaseExecute.SQL_TAIKAI(out string TaikaiSyosai, out string SinpanCyo, out string KirokuSyunin)";

                throw cex;
            }

            // The detail text goes through GetOriginalSyousai. The referee name is built by XmlCov
            // from the whole first result row, not from a single column.
            TaikaiSyosai = this.GetOriginalSyousai(rs.Items[0].SYOSAI);

            SinpanCyo = this.XmlCov.Sinpan(rs.ResultSet.Tables[0].Rows[0]);

            KirokuSyunin = rs.Items[0].KIROKU_SYUNIN;
        }

        /// <summary>
        /// 大会情報取得2
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分(混成含む)</param>
        /// <param name="strParamTaikaiShousai">大会詳細</param>
        /// <param name="strParamShinpanChou">審判長</param>
        /// <param name="strParamKirokuShunin">記録主任</param>
        /// <param name="strParamShinpanChou2">混成競技の審判長</param>
        protected void SQL_TAIKAI2(int intParamShumokuKB, out string strParamTaikaiShousai, out string strParamShinpanChou, out string strParamKirokuShunin, out string strParamShinpanChou2)
        {

            // This reads the tournament row from SELa302 and throws if there is none. The same
            // first row supplies the detail text, the referee and the record chief.
            SQL_SELa302Parameters prms = new SQL_SELa302Parameters();
            prms.TAIKAINO = this.ValueTAIKAINO;
            SQL_SELa302 rs = PrintForResultRegistration.ExecuteSQL_SELa302(prms);
            //SQLが失敗したらException
            if (rs.Items.GetLength(0) <= 0)
            {
                //SQLが失敗
                Exception cex = new Exception
                ("大会情報の取得に失敗しました。\n"
                + "大会NO:" + this.ValueTAIKAINO.ToString());

                // The exception Source is a fixed string and does not change with the caller.
                cex.Source = "MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.BaseExecute.SQL_TAIKAI()";
                throw cex;
            }

            //役員名等取得
            strParamTaikaiShousai = this.GetOriginalSyousai(rs.Items[0].SYOSAI);

            //大会情報.審判長NO、種目区分（全角に変換、XMLから取得）、
            //大会情報.審判長代行NO、種目区分（全角に変換、XMLから取得）
            strParamShinpanChou = this.XmlCov.Sinpan(
                intParamShumokuKB,
                rs.ResultSet.Tables[0].Rows[0]);

            strParamKirokuShunin = rs.Items[0].KIROKU_SYUNIN;

            // The second referee is looked up only for sub-events. It uses the "Mixed" event code
            // instead of the event's own category, and otherwise stays empty so KyogiTitle prints
            // the normal referee.
            if (0 != this.ValueSubNo)
            {
                //種目区分が混成競技の審判長を取得
                Common.Xml.AthleticEvents objAthleticEvents = new AthleticEvents();
                strParamShinpanChou2 = this.XmlCov.Sinpan(
                    objAthleticEvents.GetCode("Mixed"),
                    rs.ResultSet.Tables[0].Rows[0]);
            }
            else
            {
                //標準は空白
                strParamShinpanChou2 = string.Empty;
            }


        }

        /// <summary>
        /// ラウンド情報取得
        /// </summary>
        /// <param name="lstParamRoundInf">組</param>
        /// <returns></returns>
        protected bool SQL_KyogiRoundList(out List<string> lstParamRoundInf)
        {

            // The round rows are selected by tournament, event and sub number.
            SQL_SELa20a dt = PrintForProgramOrganization.ExecuteSQL_SELa20a(new SQL_SELa20aParameters()
            {
                TAIKAINO = this.ValueTAIKAINO,
                KYOGINO = this.ValueKYOGINO,
                SUBNO = this.ValueSubNo,

            });

            CommonSQL cover = new CommonSQL();
            // NetteiList turns the rows into display lines. Its boolean result is passed straight
            // back, and both callers ignore it.
            return cover.NetteiList(dt.ResultSet.Tables[0],
            out lstParamRoundInf);


        }

        ///--------------------------------------------------------------------------
        /// <summary>
        ///     記録員作成メソッド </summary>
        /// <param name="lstParamRekidaiInf">
        ///     記録員情報</param>
        /// <returns>
        ///     True:正常終了 / False:異常終了 </returns>
        /// <remarks>
        ///     記録員の格納処理を行う</remarks>
        ///--------------------------------------------------------------------------
        protected bool SQL_Rekidai(out List<string> lstParamRekidaiInf)
        {
            // The output list is created before any query, so it is never null even when
            // RekidaiList fails.
            lstParamRekidaiInf = new List<string>();
            int intKyoginCode = this.ValueKYOGINO;

            //記録員SQLを実行します。
            SQL_SELab01 dt = PrintCommon.ExecuteSQL_SELab01(new SQL_SELab01Parameters()
            {
                TAIKAINO = this.ValueTAIKAINO,
                GATTAINO = this.ValueKYOGINO,
            });

            // When the SELab01 count for this event is exactly 1, the recorders are taken from the
            // combined event's number found by SEL1504. This check reads dt[0], so SELab01 must
            // return a row.
            if (dt[0].COUNT == 1)
            {
                //合同の記録員取得（取れないと空欄になってしまう。）
                SQL_SEL1504Parameters prmeters = new SQL_SEL1504Parameters();
                prmeters.TAIKAINO = this.ValueTAIKAINO;
                prmeters.GATTAINO = this.ValueKYOGINO;
                SQL_SEL1504 rs = CombineEvents.ExecuteSQL_SEL1504(prmeters);

                //合同競技の競技種目取得
                intKyoginCode = rs[0].KYOGINO;
            }


            //記録員作成SQL
            SQL_SELa209 dt2 = PrintForProgramOrganization.ExecuteSQL_SELa209(new SQL_SELa209Parameters()
            {
                TAIKAINO = this.ValueTAIKAINO,
                KYOGINO = intKyoginCode,
                SABUNO = this.ValueSubNo
            });

            CommonSQL cover = new CommonSQL();
            // RekidaiList formats the rows using SyumokuKbn and KirokuKbn, so SQL_Kyogimei must
            // already have set both for this event.
            return (cover.RekidaiList(SyumokuKbn, KirokuKbn, dt2.ResultSet.Tables[0], out lstParamRekidaiInf));
        }


        /// <summary>
        /// 競技名取得
        /// </summary>
        /// <returns></returns>
        protected string SQL_Kyogimei()
        {
            // SyumokuKbn_Konsei must be set before this call, because it is passed as a query
            // parameter.
            string strParamKyogiName = string.Empty;
            SQL_SELb809 rs = PrintForProgramOrganization.ExecuteSQL_SELb809
                (new SQL_SELb809Parameters()
                 {
                      TAIKAINO = this.ValueTAIKAINO,
                     KYOGINO = this.ValueKYOGINO,
                     SYUMOKUNO_SUB = this.ValueSubNo,
                     SYUMOKUKUBUN_KON = this.SyumokuKbn_Konsei
                 }
                );

            //0の場合は競技単独

            if (1 <= rs.Items.GetLength(0))
            {
                // The first result row sets the event category and clears the last-combined-event
                // flag before the sub-event check below.
                strParamKyogiName = rs.Items[0].KYOGIMEI;
                this.SyumokuKbn = rs.Items[0].SYUMOKUKUBUN;
                m_KonseiLastSyumokuFLG = false;

                //サブの場合は内訳の記録区分
                if (0 != this.ValueSubNo)
                {
                    //混成種目数とIDが同じ場合は最終種目
                    if (rs.Items[0].KONSEISYUMOKUSUU == rs.Items[0].ID)
                    {
                        //同じ場合記録区分を取得
                        this.KirokuKbn = rs.Items[0].KIROKUKUBUN;
                        // For a sub-event, a row whose ID equals KONSEISYUMOKUSUU is the final
                        // sub-event. It uses the event's own record category. Example: with 10
                        // sub-events, ID 10 is final and ID 4 uses UCHIWAKEKIROKUKUBUN.
                        m_KonseiLastSyumokuFLG = true;
                    }
                    else
                    {
                        //異なる場合は内訳の記録区分を取得
                        this.KirokuKbn = rs.Items[0].UCHIWAKEKIROKUKUBUN;
                    }
                }
                else
                {
                    // Events that are not sub-events always use KIROKUKUBUN.
                    this.KirokuKbn = rs.Items[0].KIROKUKUBUN;
                }


                //コードからIDに変換するために宣言
                this.mAthleticEvents
                    = new Common.Xml.AthleticEvents();

                //変数宣言
                Exception cex;

                //コードからIDに変換
                cex = new Common.Xml.AthleticEvents().TryGetId
                    (this.SyumokuKbn, out this.SyumokuKbnId);
                if (cex != null)
                {
                    // TryGetId returns an exception instead of throwing it. A category with no
                    // matching ID is thrown from here, which stops the header.
                    throw cex;
                }

            }
            else
            {
                // With no result row, the name is empty and both category fields become
                // Int32.MinValue as a no-data marker. Code that reads them later should expect
                // that marker.
                strParamKyogiName = string.Empty;
                this.SyumokuKbn = Int32.MinValue;
                this.KirokuKbn = Int32.MinValue;
                this.SyumokuKbnId = string.Empty;
            }


            //XMLクラスへセットする
            this.XmlCov.SetParam(KirokuKbn, SyumokuKbn);
            // XmlCov gets the record and event categories on both branches, so later conversions
            // use this event's values or the MinValue markers.
            return strParamKyogiName;
        }
        #endregion
        #region SQL_Roundmei
        /// <summary>
        /// ラウンド名取得
        /// </summary>
        /// <returns>ラウンド名</returns>
        protected string SQL_Roundmei()
        {
            string RoundMei;
            int KumiSuu;
            int Tyakudori;
            int Plus;

            // The round is selected by tournament, event, sub and round number. A missing row
            // throws with all four numbers in the message.
            SQL_SELa204Parameters prms = new SQL_SELa204Parameters();
            prms.TAIKAINO = this.ValueTAIKAINO;
            prms.KYOGINO = this.ValueKYOGINO;
            prms.SUBNO = this.ValueSubNo;
            prms.ROUNDNO = this.ValueRoundNO;

            SQL_SELa204 rs = PrintForProgramOrganization.ExecuteSQL_SELa204(prms);
            //SQLが失敗したらException
            if (rs.Items.GetLength(0) <= 0)
            {
                //SQLが失敗
                Exception cex = new Exception
                ("ラウンド名の取得に失敗しました。\n"
                + "大会NO:(" + this.ValueTAIKAINO.ToString()
                + ") 競技NO:(" + this.ValueKYOGINO.ToString()
                + ")\nサブNO:(" + this.ValueSubNo.ToString()
                + ") ラウンドNO:(" + this.ValueRoundNO.ToString() + ")" );
                cex.Source =
                    "MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.BaseExecute.SQL_Roundmei()";
                throw cex;
            }

            RoundMei = rs.Items[0].ROUNDMEI;
            KumiSuu = rs.Items[0].KUMISUU;
            Tyakudori = rs.Items[0].TYAKUDORI;
            Plus = rs.Items[0].PLUS;

            // RoundTitle builds the display name from the raw name, heat count, qualifiers by
            // place, extra qualifiers, the formatted qualifying mark and whether this is the last
            // round.
            RoundMei = this.RoundTitle(RoundMei, KumiSuu
                , Tyakudori, Plus
                , this.XmlCov.Write_Kiroku(rs.Items[0].TUKAKIROKU)
                , this.XmlCov.LastRoundCheck(this.ValueRoundNO)
                );
            // The heat column is marked visible only when there is more than one heat. Example:
            // KumiSuu 1 hides it and KumiSuu 3 shows it.
            if (1 < KumiSuu)
            {
                this.KumiVisible = true;
            }
            else
            {
                this.KumiVisible = false;

            }

            return RoundMei;
        }
        #endregion
        #region mRankConv
        /// <summary>
        /// RANK部分に繰上状態を表すバリューを入れる
        /// </summary>
        /// <param name="dtvParamRankInf"></param>
        protected void RankConv(DataView dtvParamRankInf)
        {
            //--- ソートフィルター(並び順・表示)文字列格納領域
            string strSortTemp = dtvParamRankInf.Sort;
            // The sort and filter are saved so they can be restored after RANK is rewritten.
            string strFilterTemp = dtvParamRankInf.RowFilter;

            //--- ビューの設定を空白に
            dtvParamRankInf.Sort = null;
            // With no sort, rows stay in place while RANK changes. A filter is dropped only when
            // it mentions RANK, so rows whose new rank no longer matches stay in the loop.
            if (!string.IsNullOrEmpty(strFilterTemp)
                && 0 <= strFilterTemp.IndexOf("RANK"))
            {
                //20:RANKでフィルターしていたら余計なことなので、フィルターの設定を破棄
                dtvParamRankInf.RowFilter = null;
            }

            // JyuniCovStart runs once before the loop. Each row's RankingCov call then follows it
            // in the view's order without a sort.
            this.XmlCov.JyuniCovStart();
            //--- 参照渡しで受け取ったビューから行を取得し順位情報変換処理をして格納します。
            for (int Rows = 0; Rows < dtvParamRankInf.Count; Rows++)
            {   //--- 行を取得
                DataRow drowTarget = dtvParamRankInf[Rows].Row;

                //--- ランク情報の取得（intで固定）
                int tRank = MyParse.TO_Int(drowTarget["RANK"]);
                // A missing or non-numeric value is read through MyParse.TO_Int. RankingCov gets
                // both the rank and the place, and its result replaces RANK in the underlying row.
                int tJyuni = MyParse.TO_Int(drowTarget["JYUNI"]);

                //--- 順位情報変換処理
                tRank = this.XmlCov.RankingCov(tRank, tJyuni);
                drowTarget["RANK"] = tRank;
            }

            //--- ビューの設定を元に戻す
            if (string.IsNullOrEmpty(dtvParamRankInf.RowFilter))
            {
                //--- メソッドで受け取ったRowFilterがnullかstringEmptyなら復元
                dtvParamRankInf.RowFilter = strFilterTemp;
            }

            // The filter is restored only if it was cleared above, since a filter left in place is
            // not empty. The original sort is always put back.
            dtvParamRankInf.Sort = strSortTemp;
        }
        #endregion
        #region JyuniDisplay
        ///--------------------------------------------------------------------------
        /// <summary>
        ///     記録表示処理メソッド </summary>
        /// <param name="intParamJyuni">
        ///     順位</param>
        /// <param name="intParamRank">
        ///     ランク</param>
        /// <param name="intParamKirokuFlag">
        ///     記録フラグ</param>
        /// <param name="dcmParamKiroku">
        ///     記録</param>
        /// <param name="strParamJyuni">
        ///     順位(変換後)</param>
        /// <param name="strParamRank">
        ///     ランク(変換後)</param>
        /// <param name="strParamKiroku">
        ///     記録(変換後)</param>
        /// <remarks>
        ///     記録の表示を行う</remarks>
        ///--------------------------------------------------------------------------
        protected void JyuniDisplay(int intParamJyuni, int intParamRank, int intParamKirokuFlag, decimal dcmParamKiroku,
            out string strParamJyuni, out string strParamRank, out string strParamKiroku)
        {
            bool blnHaveCoverToOut;
            // The place and the rank are both converted. blnHaveCoverToOut is overwritten by the
            // second call, so only the rank's conversion decides which record text is shown.
            strParamJyuni = this.XmlCov.JyuniDisplayCov(intParamJyuni, out blnHaveCoverToOut);
            strParamRank = this.XmlCov.JyuniDisplayCov(intParamRank, out blnHaveCoverToOut);
            if (blnHaveCoverToOut)
            {
                // This formats the record by record category, event category and record flag. It
                // depends on KirokuKbn and SyumokuKbn set by SQL_Kyogimei.
                strParamKiroku = this.mRecordingUnits.ConvertDisplay(this.KirokuKbn, dcmParamKiroku,this.SyumokuKbn,intParamKirokuFlag);
            }
            else
            {
                // When the rank conversion reports false, the configured DNS text is shown instead
                // of the record.
                strParamKiroku = PrivateProFile.Comment_DNS;
            }
        }
        #endregion
        #region JyuniDisplay2
        ///--------------------------------------------------------------------------
        /// <summary>
        ///     記録表示処理メソッド </summary>
        /// <param name="intParamJyuni">
        ///     順位</param>
        /// <param name="intParamRank">
        ///     ランク</param>
        /// <param name="intParamKirokuFlag">
        ///     記録フラグ</param>
        /// <param name="dcmParamKiroku">
        ///     記録</param>
        /// <param name="strParamJyuni">
        ///     順位(変換後)</param>
        /// <param name="strParamRank">
        ///     ランク(変換後)</param>
        /// <param name="strParamKiroku">
        ///     記録(変換後)</param>
        /// <remarks>
        ///     記録の表示を行う</remarks>
        ///--------------------------------------------------------------------------
        protected void JyuniDisplay2(int intParamJyuni, int intParamRank,int intParamKirokuFlag, decimal dcmParamKiroku,
            out string strParamJyuni, out string strParamRank, out string strParamKiroku)
        {
            bool blnHaveCoverToOut;
            // This works like JyuniDisplay, and again only the rank's flag decides. The only
            // difference is that the record is formatted with ConvertDisplay2.
            strParamJyuni = this.XmlCov.JyuniDisplayCov(intParamJyuni, out blnHaveCoverToOut);
            strParamRank = this.XmlCov.JyuniDisplayCov(intParamRank, out blnHaveCoverToOut);
            if (blnHaveCoverToOut)
            {
                // ConvertDisplay2 receives the same arguments that ConvertDisplay receives in
                // JyuniDisplay.
                strParamKiroku = this.mRecordingUnits.ConvertDisplay2(this.KirokuKbn, dcmParamKiroku, this.SyumokuKbn, intParamKirokuFlag);
            }
            else
            {
                // As in JyuniDisplay, the DNS text from the settings fills the record when the
                // flag is false.
                strParamKiroku = PrivateProFile.Comment_DNS;
            }
        }
        #endregion
        #region mMyComment_InPut
        /// <summary>
        /// 記録順に並べて比較する。列「MYCOMMENT」が無い場合は作成してから処理する
        /// </summary>
        /// <param name="dtvParamResultInf"></param>
        /// <param name="blnParamIsSameRecord">True：同記録を記入、False:同値を記入しない</param>
        protected DataView MyComment_InPut(DataView dtvParamResultInf, bool blnParamIsSameRecord)
        {
            // If MYCOMMENT already exists, every row in the view is reset to DBNull. That way,
            // marks from an earlier call do not carry over.
            if (dtvParamResultInf.Table.Columns.Contains(TB_OGField_MYCOMMENT))
            {
                for (int intCount = 0; intCount < dtvParamResultInf.Count; intCount++)
                {
                    dtvParamResultInf[intCount].Row[TB_OGField_MYCOMMENT] = DBNull.Value;
                }
            }
            else
            {
                // A column added here has no type given, so DataTable makes it a string column.
                dtvParamResultInf.Table.Columns.Add(TB_OGField_MYCOMMENT);
            }


            // Sorting by KIROKU puts equal records next to each other. The loop only compares each
            // row with its neighbours, so ties must be adjacent.
            dtvParamResultInf.Sort = "KIROKU";

            //取得値を保存
            decimal decKiroku;
            // MinValue as the previous record means the first valid row never counts as equal to
            // the previous one.
            decimal decOldKirk = Decimal.MinValue;
            decimal decNextKiroku;

            int intParamResultInf = dtvParamResultInf.Count;

            //--- レース分ループ
            for (int intRow = 0; intRow < intParamResultInf; intRow++)
            {
                // KIROKU is parsed from its text form. A row that fails to parse resets the
                // previous record, so a tie is not found across that row.
                if (Decimal.TryParse(MyParse.TO_Char(dtvParamResultInf[intRow].Row["KIROKU"]), out decKiroku))
                {
                    // Zero records are never marked, but they still become the previous value. A
                    // later zero therefore only reaches the equality check and, again, is skipped.
                    if ((decKiroku != Decimal.MinValue) && (decKiroku != 0))
                    {
                        // Both rows of a tie get marked: the first by the look-ahead below and the
                        // second by this check. Example: 10.5, 10.5, 10.7 marks the first two rows
                        // and leaves the third as DBNull.
                        if (decOldKirk == decKiroku) //記録が一致したら
                        {
                            //--- 同記録
                            //処理を行う（INIファイルによって行うか行わないか変わる）
                            if (blnParamIsSameRecord)
                            {
                                // With blnParamIsSameRecord false, tied rows get an empty string
                                // instead of DBNull, so they are still told apart from rows
                                // without a tie.
                                dtvParamResultInf[intRow].Row[TB_OGField_MYCOMMENT] = "同記録";
                            }
                            else
                            {
                                dtvParamResultInf[intRow].Row[TB_OGField_MYCOMMENT] = String.Empty;
                            }
                        }
                        else if (intRow < (intParamResultInf - 1))
                        {   //--- 現在の行が最終行でないとき
                            // The next row is checked only when this row is not the last. Its
                            // parsed value marks this row as the first of a tie.
                            if (Decimal.TryParse(MyParse.TO_Char(dtvParamResultInf[intRow + 1].Row["KIROKU"]), out decNextKiroku))
                            {
                                if (blnParamIsSameRecord)
                                {
                                    //同じかどうかを調べる
                                    if (decNextKiroku == decKiroku)
                                    {
                                        //--- 同記録
                                        //処理を行う（INIファイルによって行うか行わないか変わる）
                                        dtvParamResultInf[intRow].Row[TB_OGField_MYCOMMENT] = "同記録";
                                    }
                                }
                                else
                                {
                                    //同じかどうかを調べる
                                    if (decNextKiroku == decKiroku)
                                    {
                                        dtvParamResultInf[intRow].Row[TB_OGField_MYCOMMENT] = String.Empty;
                                    }
                                }
                            }
                        }
                    }
                    //記録をホールド
                    decOldKirk = decKiroku;
                }
                else
                {
                    // An unparsable record clears the previous value, so the next row cannot match
                    // across it.
                    decOldKirk = Decimal.MinValue;
                }
            }
            //--- ソートを戻して終了
            dtvParamResultInf.Sort = null;
            // The sort is cleared, not restored to what the caller had. The same view object is
            // returned with MYCOMMENT filled in its table.
            return dtvParamResultInf;
        }
        #endregion
        #region mMyComment_OutPut
        /// <summary>
        /// 列「MYCOMMENT」の内容を文字列で返す
        /// </summary>
        /// <param name="dtrPamarAddRow"></param>
        /// <returns></returns>
        protected string MyComment_OutPut(DataRow dtrPamarAddRow)
        {
            // The MYCOMMENT column has to exist, which MyComment_InPut ensures. TO_Char turns its
            // stored value into the returned text.
            return MyParse.TO_Char(dtrPamarAddRow[TB_OGField_MYCOMMENT]);
        }
        #endregion

        #region mRoundChk


        /// <summary>
        /// #709 ラウンド情報が変更された旨を印刷に反映するための処理を追加
        /// </summary>
        protected void RoundChk()
        {

            // This uses the same round query as program organization for this tournament, event
            // and sub number.
            SQL_SELa212Parameters prms = new SQL_SELa212Parameters();
            prms.TAIKAINO = this.ValueTAIKAINO;
            prms.KYOGINO = this.ValueKYOGINO;
            prms.SUBNO = this.ValueSubNo;

            //プログラム編成と同じSQLにて結果取得
            SQL_SELa212 rs = PrintForProgramOrganization.ExecuteSQL_SELa212(prms);

            //ラウンド
            System.Data.DataTable dtResult = rs.ResultSet.Tables[0];

            //デフォルトビュー
            System.Data.DataView dvResult = new System.Data.DataView(dtResult);
            // The filter keeps only rows of the current round number. The edits below go through
            // DataRowView into the underlying table.
            dvResult.RowFilter = string.Format("ROUNDNO = {0}", this.ValueRoundNO);



            #region ラウンド情報保存先テーブル編集
            //テーブルのデータがビュー上で変わった場合にビューからテーブルに値を戻す
            //RowFilterでかけて参照渡ししているのでforeachで回してやることが必要
            foreach (System.Data.DataRowView dtrv in dvResult)
            {
                // The start lane and lane count overwrite the stored values only when they are
                // positive. With 0, the database values stay.
                if (0 < this.ValueKaisiLane)
                {
                    dtrv["KAISILANE"] = this.ValueKaisiLane;
                }
                if (0 < this.ValueLaneSu)
                {
                    dtrv["LANESUU"] = this.ValueLaneSu;
                }
            }
            #endregion

            // dvResult.Table is the unfiltered table, so XmlCov receives every round row,
            // including this round's edited lanes.
            this.XmlCov.SetRoundData(dvResult.Table);
        }
        #endregion

        #region TaikaiSyosaiText構造体
        /// <summary>
        /// 大会詳細作成用
        /// </summary>
        protected struct TaikaiSyosaiText
        {
            /// <summary>高さ位置</summary>
            public float PosY;
            /// <summary>横位置</summary>
            public float PosX;
            /// <summary>幅</summary>
            public int Width;
            /// <summary>高さ</summary>
            public int Height;
            /// <summary>ブックのAfterRow</summary>
            public int AfterRow;
        }
        #endregion

    }
}
