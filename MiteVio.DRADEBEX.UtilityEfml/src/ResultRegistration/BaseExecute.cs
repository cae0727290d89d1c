/*
 * Builds the header block printed above each result sheet and supplies the database lookups that
 * the derived result classes share. The constructor reads the event-details box geometry from the
 * profile, creates the XML, INI, event-state and comment helpers, loads the comment table and
 * appends four advancement marks to it. Each Output_Header variant writes the footer stamp if
 * enabled, then calls SQL_Kyogimei before its other queries, because that call fills mSyumokuKbn,
 * mKirokuKbn and the XmlCov parameters and round data used later. Each variant then uses
 * SQL_TAIKAI, SQL_Rekidai and SQL_NETTEI, writes through ExcelExClass and returns the first row
 * free for the record body. The other helpers write round and heat names, look up lap rows, check
 * the NM flag for one lane and test whether a heat is completed, mostly keyed by inherited current
 * values such as ValueTAIKAINO, ValueKYOGINO and ValueSubNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 記録部のクラスの基底クラス
    /// </summary>
    internal class BaseExecute : BaseInfo
    {
        #region 競技種目区分の定数
        /// <summary>フィールド競技の区分(跳躍・長さ)</summary>
        private const int CS_SHUMOKU_KB_CHOYAKU_NAGASA = 5;
        /// <summary>フィールド競技の区分(跳躍・高さ)</summary>
        private const int CS_SHUMOKU_KB_CHOYAKU_TAKASA = 6;
        /// <summary>フィールド競技の区分(投擲)</summary>
        private const int CS_SHUMOKU_KB_CHOYAKU_TOUTEKI = 7;
        #endregion

        #region 各記録部条件
        /// <summary>競技種目に紐付くフィールド競技種目区分</summary>
        protected int mSyumokuKbn;

        /// <summary>フィールド記録の記録区分</summary>
        protected int mKirokuKbn;

        /// <summary>xml変換処理</summary>
        protected UtilityEfml.Common.XmlCovert XmlCov;

        /// <summary>INI情報</summary>
        protected UtilityEfml.Common.IniConvert IniCov;

        /// <summary>所見文書</summary>
        protected UtilityEfml.Common.CommentCollection CommentCov;

        /// <summary>競技の進行状態</summary>
        protected UtilityEfml.Common.Xml.EventState EventState;

        /// <summary>混成競技番号のフラグ</summary>
        protected bool KonseiFLG;

        /// <summary>競技名</summary>
        protected string Kyogimei;

        /// <summary>時間による通過者一覧のフラグ</summary>
        protected bool KukanListFLG;
        /// <summary>通過記録による通過者一覧のフラグ</summary>
        protected bool TukaListFLG;
        #endregion

        #region 大会詳細テキストボックスの構造体
        /// <summary>
        /// 大会詳細テキストボックスの構造体
        /// </summary>
        protected struct TaikaiSyosaiText
        {
            /// <summary>上position</summary>
            public Single PosY;
            /// <summary>左position</summary>
            public Single PosX;
            /// <summary>幅</summary>
            public int Width;
            /// <summary>高さ</summary>
            public int Height;
            /// <summary>行</summary>
            public int AfterRow;
        }
        #endregion

        #region 記録一覧用の構造体
        /// <summary>
        /// 記録一覧用の構造体
        /// </summary>
        protected struct Rekidai
        {
            /// <summary>一覧の番号(InfNoと同じ)</summary>
            internal int NO;
            /// <summary>一覧の名称(comentmyへ)</summary>
            internal string Title;
            /// <summary>記録対象かどうかのフラグ値</summary>
            internal int KirokuFLG;
        }
        #endregion

        /// <summary>
        /// Position and size of the event-details text box on the sheet, plus AfterRow, the row
        /// where the left-hand header cursor continues once the box is drawn. It is set once in the
        /// constructor and read by the header writers.
        /// </summary>
        protected BaseExecute.TaikaiSyosaiText mTaikaiBox;

        #region コンストラクタ処理
        /// <summary>
        /// コンストラクタ処理
        /// </summary>
        internal BaseExecute()
        {
            // A failure reading or converting any of the four profile values goes to the catch,
            // which sets all five fields again. A partly read profile therefore never leaves a mix
            // of profile and default values.
            try
            {
                // PosX and PosY go through Convert.ToSingle and Width and Height through
                // Convert.ToInt32. A value that cannot be converted throws, which selects the
                // defaults below.
                this.mTaikaiBox.PosX = System.Convert.ToSingle(UtilityEfml.Utility.PrivateProFile.PrintHeaderPosX);
                this.mTaikaiBox.PosY = System.Convert.ToSingle(UtilityEfml.Utility.PrivateProFile.PrintHeaderPosY);
                this.mTaikaiBox.Width = System.Convert.ToInt32(UtilityEfml.Utility.PrivateProFile.PrintHeaderWidth);
                this.mTaikaiBox.Height = System.Convert.ToInt32(UtilityEfml.Utility.PrivateProFile.PrintHeaderHeight);
                // AfterRow is 9 in both branches and is not read from the profile, so the record
                // list in Output_Header and Output_Header2 starts below row 9 whenever the box is
                // shown.
                this.mTaikaiBox.AfterRow = 9;
            }
            catch
            {
                // Fallback geometry when the profile cannot supply numbers: the box sits at 60 by
                // 15 and measures 392 by 100.
                this.mTaikaiBox.PosX = 60;
                this.mTaikaiBox.PosY = 15;
                this.mTaikaiBox.Width = 392;
                this.mTaikaiBox.Height = 100;
                this.mTaikaiBox.AfterRow = 9;
            }
            //xml変換処理
            XmlCov = new UtilityEfml.Common.XmlCovert();
            //印刷ini情報
            IniCov = new UtilityEfml.Common.IniConvert();
            //競技状態判定処理
            EventState = new UtilityEfml.Common.Xml.EventState();
            //所見一覧処理クラス
            CommentCov = new UtilityEfml.Common.CommentCollection();
            //記号名取得
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa305 result2 = CoreGadgets.DataAccess.PrintForResultRegistration.ExecuteSQL_SELa305();
            //所見情報取得
            CommentCov.GetCommentTable(result2.ResultSet.Tables[0]);
            //新規データ追加
            int no = 99999900;
            // The four added comments take COMMENTNO 99999901 to 99999904, counting up by one from
            // the base value 99999900.
            int id2 = no + 1;
            int id3 = id2 + 1;
            int id4 = id3 + 1;
            int id5 = id4 + 1;

            // The new rows' print order continues from PRINTNO of the last row in CommentInf. This
            // requires GetCommentTable to have loaded at least one row, and the value must parse
            // as an integer.
            int pri = Convert.ToInt32(CommentCov.CommentInf[CommentCov.CommentInf.Count - 1]["PRINTNO"].ToString());

            // For example, if the last PRINTNO is 40, the four new rows get 41, 42, 43 and 44,
            // following the last loaded row.
            int pri2 = pri + 1;
            int pri3 = pri2 + 1;
            int pri4 = pri3 + 1;
            int pri5 = pri4 + 1;

            // AddNew needs AllowNew to be true, so it is set before each of the four additions.
            this.CommentCov.CommentInf.AllowNew = true;
            // The first added row is Q, the mark for athletes who advance by rank (順位による通過者).
            DataRowView addRow = this.CommentCov.CommentInf.AddNew();
            addRow["COMMENTNO"] = id2;
            addRow["COMMENTRYAKU"] = "Q";
            addRow["COMMENTMEI"] = "順位による通過者";
            addRow["PRINTNO"] = pri2;
            // MYATTA is 0 on all four added rows. EndEdit then commits the row so it takes part in
            // later lookups on CommentInf.
            addRow["MYATTA"] = 0;           
            addRow.EndEdit();

            // q is the mark for athletes who advance by mark (記録による通過者).
            this.CommentCov.CommentInf.AllowNew = true;
            addRow = this.CommentCov.CommentInf.AddNew();
            addRow["COMMENTNO"] = id3;
            addRow["COMMENTRYAKU"] = "q";
            addRow["COMMENTMEI"] = "記録による通過者";
            addRow["PRINTNO"] = pri3;
            addRow["MYATTA"] = 0;
            addRow.EndEdit();

            // qR is the mark for athletes who advance by decision of the referee.
            this.CommentCov.CommentInf.AllowNew = true;
            addRow = this.CommentCov.CommentInf.AddNew();
            addRow["COMMENTNO"] = id4;
            addRow["COMMENTRYAKU"] = "qR";
            addRow["COMMENTMEI"] = "審判長の決定による通過者";
            addRow["PRINTNO"] = pri4;
            addRow["MYATTA"] = 0;
            addRow.EndEdit();

            // qJ is the mark for athletes who advance by decision of the jury.
            this.CommentCov.CommentInf.AllowNew = true;
            addRow = this.CommentCov.CommentInf.AddNew();
            addRow["COMMENTNO"] = id5;
            addRow["COMMENTRYAKU"] = "qJ";
            addRow["COMMENTMEI"] = "ジュリーの決定による通過者";
            addRow["PRINTNO"] = pri5;
            addRow["MYATTA"] = 0;
            addRow.EndEdit();

            // All three flags start false. KonseiFLG decides whether SQL_TAIKAI fills the second
            // referee name and which referee line the headers print. The two list flags suppress
            // the record list in Output_Header and Output_Header2.
            this.KonseiFLG = false;
            this.KukanListFLG = false;
            this.TukaListFLG = false;
        }
        #endregion

        #region ヘッダー出力(記録部)
        /// <summary>
        /// ヘッダー出力(記録部)
        /// </summary>
        /// <param name="intParamRightEndColumnIndex">最右セルのカラムのINDEX値</param>
        /// <param name="exlParamExcelFile">クラス</param>
        protected virtual int Output_Header(int intParamRightEndColumnIndex, UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Lays out the header from top to bottom and returns the row where the body starts. It
            // writes the title in row 1, the optional details box, the referee lines at the right
            // from row 2, the record list down the left, and the qualification list at the right
            // ending level with the left column. It then draws a rule under the last header row.
            if (IniCov.Visible_PrintTime)
            {
                //印刷タイのスタンプ
                exlParamExcelFile.PageRightFooder();
            }

            // intRes receives the shumoku division from SQL_Kyogimei, or int.MinValue when no
            // event row exists. It is passed as the first argument to SQL_TAIKAI and SQL_Rekidai.
            int intRes;
            int intKirokuKB;
            //書式
            UtilityEfml.Common.Xls.ExcelWriteFormat XlsFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();
            //フォントサイズ14
            XlsFormat.SetFontSize = 14;
            //太字
            XlsFormat.SetFontBold = true;
            //左寄せ
            XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            //競技名取得
            Kyogimei = this.SQL_Kyogimei(out intRes, out intKirokuKB);

            // The event name passes through PrintStamp and goes to row 1, column 1, in 14-point
            // bold, left-aligned.
            exlParamExcelFile.Write2(1, 1, PrintStamp(this.Kyogimei), XlsFormat);
            // These start empty, but SQL_TAIKAI either assigns all four or throws when the
            // tournament row is missing.
            string taikaimei = string.Empty;
            string SinpanCho = string.Empty;
            string KirokuSyunin = string.Empty;
            string SinpanCho_2 = string.Empty;
            //名称、位置
            this.SQL_TAIKAI(intRes, out taikaimei, out SinpanCho, out KirokuSyunin, out SinpanCho_2);

            // intGyou is the running row cursor for the left column. It starts at 4, or at
            // mTaikaiBox.AfterRow when the details box is shown, so the record list begins below
            // the box.
            int intGyou = 4;

            if (IniCov.Visible_TaikaiSyosai)
            {
                //大会名称出力
                exlParamExcelFile.AddCommentBox(taikaimei, this.mTaikaiBox.PosX, this.mTaikaiBox.PosY, this.mTaikaiBox.Width, this.mTaikaiBox.Height, "ＭＳ 明朝", 9);
                intGyou = mTaikaiBox.AfterRow;
            }

            //ヘッダー部開始
            int intHeaderGyou = 2;

            // The referee lines go from row 2 downward. After the two lines intHeaderGyou is 4;
            // without them it stays 2. It later limits how high the qualification list may start.
            if (IniCov.Visible_PrintReferee)
            {
                XlsFormat.Clear();
                //文字列は右寄せ
                XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                //審判の開始列
                int intSinpanStartCol = 2;
                // RightColMerge gets row 2, the rightmost column and the start column 2. Its
                // return value is the column that both referee lines are written into.
                int intSinpanEndCol = exlParamExcelFile.RightColMerge(intHeaderGyou, intParamRightEndColumnIndex, intSinpanStartCol);
                //審判長を書く   
                if (this.KonseiFLG && !string.IsNullOrEmpty(SinpanCho_2))
                {
                    // For a combined event that has a second referee name, that name is printed in
                    // place of the normal one.
                    exlParamExcelFile.Write3(intHeaderGyou++, intSinpanEndCol, "審 判 長：" + SinpanCho_2, XlsFormat, 9);
                }
                else
                {
                    exlParamExcelFile.Write3(intHeaderGyou++, intSinpanEndCol, "審 判 長：" + SinpanCho, XlsFormat, 9);
                }
                //記録主任
                exlParamExcelFile.Write3(intHeaderGyou++, intSinpanEndCol, "記録主任：" + KirokuSyunin, XlsFormat, 9);
            }

            //記録一覧
            //記録一覧構造体のリスト
            List<string> lstRekidai;
            // The record list is written only when SQL_Rekidai reports success and neither
            // pass-list flag is set. Each entry goes on the next row below the cursor, in column
            // 1.
            if (this.SQL_Rekidai(intRes, intKirokuKB, out lstRekidai))
            {
                if (!this.KukanListFLG && !this.TukaListFLG)
                {
                    XlsFormat.Clear();
                    XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                    for (int i = 0; i < lstRekidai.Count; i++)
                    {
                        intGyou++;
                        exlParamExcelFile.Write3(intGyou, 1, lstRekidai[i].ToString(), XlsFormat, 9);
                    }
                }
            }
            if (intGyou == 1)
            {
                intGyou = 3;
            }

            // The qualification list is right-aligned and placed so that it ends on the cursor
            // row, sharing rows with the record list on the left.
            if (IniCov.Visible_PrintRound)
            {
                XlsFormat.Clear();
                XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                //組記録(最小可能通過者情報出力)
                List<string> TuukaRoundList;
                this.SQL_NETTEI(out TuukaRoundList);

                //横方向調整
                if (intGyou < TuukaRoundList.Count + intHeaderGyou)
                {
                    // If the list would reach above the row after the referee lines, it starts
                    // right below intHeaderGyou and pushes the cursor down. For example, with
                    // intGyou 9, intHeaderGyou 4 and six entries, 9 < 10, so rows 5 to 10 are used
                    // and the rule moves to row 10.
                    intGyou = intHeaderGyou;
                }
                else
                {
                    // Otherwise the list ends on the current row. For example, with intGyou 9 and
                    // three entries the cursor drops to 6, rows 7 to 9 are filled and the cursor
                    // is back at 9.
                    intGyou -= TuukaRoundList.Count;
                }
                // With no entries the column stays at the right edge and RightColMerge is not
                // called.
                int intRoundColumn = intParamRightEndColumnIndex;
                if (TuukaRoundList.Count > 0)
                {
                    // RightColMerge gets the first list row, the right edge and the entry count,
                    // and returns the column the entries are written into.
                    intRoundColumn = exlParamExcelFile.RightColMerge(intGyou + 1, intParamRightEndColumnIndex, TuukaRoundList.Count);
                }
                for (int i = 0; i < TuukaRoundList.Count; i++)
                {
                    intGyou = intGyou + 1;
                    exlParamExcelFile.Write3(intGyou, intRoundColumn, TuukaRoundList[i].ToString(), XlsFormat, 9);
                }
            }
            //線を引く
            exlParamExcelFile.Line(intGyou, 1, intGyou, intParamRightEndColumnIndex);
            // The rule spans column 1 to the right edge on the last header row, and the body
            // begins on the row after it.
            intGyou = intGyou + 1;
            return intGyou;
        }

        /// <summary>
        /// ヘッダー出力(記録部)(最小可能通過者記録情報修正ＢＯＸ追加)
        /// </summary>
        /// <param name="intParamRightEndColumnIndex">最右セルのカラムのINDEX値</param>
        /// <param name="exlParamExcelFile">クラス</param>
        protected virtual int Output_Header2(int intParamRightEndColumnIndex, UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Same layout as Output_Header, with these differences: the title is 16-point, the
            // side text is passed 8 instead of 9, and the qualification list uses RightColMerge2.
            // The record list is moved down when the qualification list overflows upward, and rows
            // 2 through the returned row are set to height 11.
            int vntReturn = 0;
            // Any exception raised while building the header is rethrown to the caller from the
            // catch below.
            try
            {
                if (IniCov.Visible_PrintTime)
                {
                    //印刷タイのスタンプ
                    exlParamExcelFile.PageRightFooder();
                }
                int intRes;
                int intKirokuKB;
                //フォントサイズ16
                int intFontSize = 16;
                //書式
                UtilityEfml.Common.Xls.ExcelWriteFormat XlsFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                //フォントサイズ16
                XlsFormat.SetFontSize = intFontSize;
                //太字
                XlsFormat.SetFontBold = true;
                //左寄せ
                XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                //競技名取得
                Kyogimei = this.SQL_Kyogimei(out intRes, out intKirokuKB);

                // The title cell (1,1) is written in 16-point bold, two points larger than in
                // Output_Header.
                exlParamExcelFile.Write2(1, 1, PrintStamp(this.Kyogimei), XlsFormat);
                string taikaimei = string.Empty;
                string SinpanCho = string.Empty;
                string KirokuSyunin = string.Empty;
                string SinpanCho_2 = string.Empty;
                //名称、位置
                this.SQL_TAIKAI(intRes, out taikaimei, out SinpanCho, out KirokuSyunin, out SinpanCho_2);

                // This is the left-column cursor, 4 or AfterRow, the same as in Output_Header.
                int intGyou = 4;

                if (IniCov.Visible_TaikaiSyosai)
                {
                    //大会名称出力
                    exlParamExcelFile.AddCommentBox(taikaimei, this.mTaikaiBox.PosX, this.mTaikaiBox.PosY, this.mTaikaiBox.Width, this.mTaikaiBox.Height, "ＭＳ 明朝", 9);
                    intGyou = mTaikaiBox.AfterRow;
                }

                //ヘッダー部開始
                int intHeaderGyou = 2;

                if (IniCov.Visible_PrintReferee)
                {
                    XlsFormat.Clear();
                    //文字列は右寄せ
                    XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    //審判の開始列
                    int intSinpanStartCol = 2;
                    // The referee and chief-recorder lines pass 8 as the last Write3 argument
                    // here, where Output_Header passes 9.
                    int intSinpanEndCol = exlParamExcelFile.RightColMerge(intHeaderGyou, intParamRightEndColumnIndex, intSinpanStartCol);
                    //審判長を書く   
                    if (this.KonseiFLG && !string.IsNullOrEmpty(SinpanCho_2))
                    {
                        exlParamExcelFile.Write3(intHeaderGyou++, intSinpanEndCol, "審 判 長：" + SinpanCho_2, XlsFormat, 8);
                    }
                    else
                    {
                        exlParamExcelFile.Write3(intHeaderGyou++, intSinpanEndCol, "審 判 長：" + SinpanCho, XlsFormat, 8);
                    }
                    //記録主任
                    exlParamExcelFile.Write3(intHeaderGyou++, intSinpanEndCol, "記録主任：" + KirokuSyunin, XlsFormat, 8);
                }

                //横方向調整
                bool IsRecord = false;
                // IsRecord records that the record list was written, RecordGyou keeps its last
                // row, and IsRoundOut records that the qualification list had to start at
                // intHeaderGyou. Together they decide whether the record list is rewritten further
                // down.
                bool IsRoundOut = false;
                int RecordGyou = 0;
                //記録一覧
                //記録一覧構造体のリスト
                List<string> lstRekidai;
                if (this.SQL_Rekidai(intRes, intKirokuKB, out lstRekidai))
                {
                    if (!this.KukanListFLG && !this.TukaListFLG)
                    {
                        XlsFormat.Clear();
                        XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                                                
                        for (int i = 0; i < lstRekidai.Count; i++)
                        {
                            intGyou++;
                            exlParamExcelFile.Write3(intGyou, 1, lstRekidai[i].ToString(), XlsFormat, 8);
                        }
                        //横方向調整
                        IsRecord = true;
                        // RecordGyou is the row of the last record entry. It is used later to
                        // blank the rows the list first went to.
                        RecordGyou = intGyou;
                    }                    
                }
                if (intGyou == 1)
                {
                    intGyou = 3;
                }

                if (IniCov.Visible_PrintRound)
                {
                    XlsFormat.Clear();
                    XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                    //組記録(最小可能通過者情報出力)
                    List<string> TuukaRoundList;
                    this.SQL_NETTEI(out TuukaRoundList);

                    //横方向調整
                    if (intGyou < TuukaRoundList.Count + intHeaderGyou)
                    {
                        intGyou = intHeaderGyou;
                        // Set only in the overflow branch. In that case the final cursor is below
                        // RecordGyou, because the overflow condition means RecordGyou < count +
                        // intHeaderGyou.
                        IsRoundOut = true;
                    }
                    else
                    {
                        intGyou -= TuukaRoundList.Count;
                    }
                    int intRoundColumn = intParamRightEndColumnIndex;
                    if (TuukaRoundList.Count > 0)
                    {
                        // RightColMerge2 is used here where Output_Header uses RightColMerge, with
                        // the same three arguments.
                        intRoundColumn = exlParamExcelFile.RightColMerge2(intGyou + 1, intParamRightEndColumnIndex, TuukaRoundList.Count);
                    }
                    for (int i = 0; i < TuukaRoundList.Count; i++)
                    {
                        intGyou = intGyou + 1;
                        exlParamExcelFile.Write3(intGyou, intRoundColumn, TuukaRoundList[i].ToString(), XlsFormat, 8);
                    }
                }

                // When both lists were written and the qualification list overflowed, the record
                // list is rewritten so that it ends on the final cursor row, level with the last
                // qualification entry.
                if (IsRecord)
                {
                    //記録一覧出力して、所見がない場合は、記録を上マス目揃える。
                    if (IsRoundOut)
                    {
                        XlsFormat.Clear();
                        //フォントサイズ8
                        XlsFormat.SetFontSize = 8;
                        XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                        // 記録対象数分上げる
                        for (int i = 0; i < lstRekidai.Count; i++)
                        {
                            // Blanks the rows the list first occupied, counting up from
                            // RecordGyou. For example, with entries at rows 10 and 11, rows 11 and
                            // then 10 are cleared.
                            exlParamExcelFile.Write2(RecordGyou - i, 1, string.Empty, XlsFormat);
                        }

                        //空白を上げたバージョン
                        int start = intGyou - lstRekidai.Count;

                        // Rewrites the entries so that the last one ends on intGyou. For example,
                        // with intGyou 12 and two entries, start becomes 10 and the entries go to
                        // rows 11 and 12.
                        for (int i = 0; i < lstRekidai.Count; i++)
                        {
                            start++;
                            exlParamExcelFile.Write2(start, 1, lstRekidai[i].ToString(), XlsFormat);
                        }
                    }
                }


                //線を引く
                exlParamExcelFile.Line(intGyou, 1, intGyou, intParamRightEndColumnIndex);
                // The returned row is the one after the rule.
                intGyou = intGyou + 1;

                // A new format object is passed to SetRowHeight. The loop below includes the
                // returned row, so the first body row also gets height 11.
                UtilityEfml.Common.Xls.ExcelWriteFormat XlsFormat2 = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                //２行目から、intGyouの行の高さを11に変更する。
                for (int i = 2; i <= intGyou; i++)
                {
                    exlParamExcelFile.SetRowHeight(i, 1, 11.00, XlsFormat2);
                }

                vntReturn = intGyou;
            }
            catch (Exception e)
            {
                throw e;
            }
            return vntReturn;
        }

        /// <summary>
        /// ヘッダー(融合リレー、FIA)
        /// </summary>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        protected int Output_Header3(int intParamRightEndColumnIndex, UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Fixed-row header for the combined relay and field layout. The title is in row 1 and
            // the referee lines are in the rightmost column from row 2. The round list ends on row
            // 7 or lower, and up to six record entries end on the rule row. The body starts on the
            // row after the rule, and the row cursor from mTaikaiBox.AfterRow is not used.
            int result;
            int intKirokuKB;
            int intFontSize1 = 16;
            int intFontSize2 = 8;
            if (IniCov.Visible_PrintTime)
            {
                //印刷タイのスタンプ
                exlParamExcelFile.PageRightFooder();
            }

            //開始セル行の設定
            UtilityEfml.Common.Xls.ExcelWriteFormat XlsFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();
            //フォントサイズ16
            XlsFormat.SetFontSize = intFontSize1;
            //太字
            XlsFormat.SetFontBold = true;
            //左寄せ
            XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            //競技名取得
            Kyogimei = this.SQL_Kyogimei(out result, out intKirokuKB);
            exlParamExcelFile.Write2(1, 1, PrintStamp(this.Kyogimei), XlsFormat);
            // XmlCov.SetParam is called again in the same argument order as inside SQL_Kyogimei:
            // record division first, then shumoku division.
            this.XmlCov.SetParam(intKirokuKB, result);
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa732Parameters param = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa732Parameters();
            param.TAIKAINO = ValueTAIKAINO;
            param.KYOGINO = ValueKYOGINO;
            param.SUBNO = ValueSubNo;
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa732 result2 = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa732(param);
            // SetRoundData now receives the SQL_SELa732 table, after SQL_Kyogimei already passed
            // it the SQL_SELa308 table for the same event.
            XmlCov.SetRoundData(result2.ResultSet.Tables[0]);
            string taikaimei;
            string SinpanCho;
            string KirokuSyunin;
            string SinpanCho_2;
            //名称、位置
            this.SQL_TAIKAI(result, out taikaimei, out SinpanCho, out KirokuSyunin, out SinpanCho_2);

            // The details box is drawn, but no row cursor follows it; row positions in this layout
            // are fixed.
            if (IniCov.Visible_TaikaiSyosai)
            {
                //大会名称出力
                exlParamExcelFile.AddCommentBox(taikaimei, this.mTaikaiBox.PosX, this.mTaikaiBox.PosY, this.mTaikaiBox.Width, this.mTaikaiBox.Height, "ＭＳ 明朝", 9);

            }

            //ヘッダー部開始
            int intHeaderGyou = 2;

            // Both referee lines use Write2 straight into the rightmost column without merging.
            // intHeaderGyou ends at 3 and is not read afterwards.
            if (IniCov.Visible_PrintReferee)
            {
                XlsFormat.Clear();
                XlsFormat.SetFontSize = intFontSize2;
                //文字列は右寄せ
                XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                //審判長を書く
                if (this.KonseiFLG && !string.IsNullOrEmpty(SinpanCho_2))
                {
                    exlParamExcelFile.Write2(intHeaderGyou, intParamRightEndColumnIndex, "審 判 長：" + SinpanCho_2, XlsFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intHeaderGyou, intParamRightEndColumnIndex, "審 判 長：" + SinpanCho, XlsFormat);
                }

                intHeaderGyou = intHeaderGyou + 1;
                //記録主任
                exlParamExcelFile.Write2(intHeaderGyou, intParamRightEndColumnIndex, "記録主任：" + KirokuSyunin, XlsFormat);
            }

            //ヘッダーの下から5行目まで情報を書き込む		※一覧はここから集計対象種目起点に上に出力する。
            int intHeaderRoundStartGyou = 4;

            //組記録出力(融合リレー組結果の出力対応)


            //組記録(最小可能通過者情報出力)
            List<string> TuukaRoundList;


            // When the round list is disabled, intHeaderRoundStartGyou stays 4, so the rule and
            // the record list stay on row 7.
            if (IniCov.Visible_PrintRound)
            {
                XlsFormat.Clear();
                //フォントサイズ8
                XlsFormat.SetFontSize = intFontSize2;
                XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;


                this.SQL_NETTEI(out TuukaRoundList);

                // This branch reads mSyumokuKbn, which SQL_Kyogimei set earlier in this method.
                // Divisions 5, 6 and 7 (jump length, jump height and throw) use the field list
                // from SQL_KyougiNitteiForFieldKyougi and fall back to SQL_NETTEI when it reports
                // false; every other division uses SQL_NETTEI.
                if (mSyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_NAGASA)
                            || mSyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_TAKASA)
                            || mSyumokuKbn.Equals(CS_SHUMOKU_KB_CHOYAKU_TOUTEKI))
                {
                    if (!SQL_KyougiNitteiForFieldKyougi(out TuukaRoundList))
                    {
                        this.SQL_NETTEI(out TuukaRoundList);
                    }
                }
                else
                {
                    this.SQL_NETTEI(out TuukaRoundList);
                }


                // Short lists are pushed down so they end on row 7: three or more entries start at
                // row 5, two at row 6 and one at row 7. For example, with two entries the counter
                // moves to 5 and the loop writes rows 6 and 7.
                if (TuukaRoundList.Count < 3)
                {
                    if (TuukaRoundList.Count < 2)
                    {
                        intHeaderRoundStartGyou = intHeaderRoundStartGyou + 2;
                    }
                    else
                    {
                        intHeaderRoundStartGyou = intHeaderRoundStartGyou + 1;
                    }
                }

                for (int i = 0; i < TuukaRoundList.Count; i++)
                {
                    intHeaderRoundStartGyou = intHeaderRoundStartGyou + 1;
                    exlParamExcelFile.Write2(intHeaderRoundStartGyou, intParamRightEndColumnIndex, TuukaRoundList[i].ToString(),
                        XlsFormat);
                }
            }

            //最大記録スタート行
            int intMaxRoundStatrtGyou = 7;
            //線を引く行
            int intLineGyou = 7;

            //記録一覧出力(記録一覧は記録部以外は出力しない)
            //記録起点は下５行を出力後

            //出力開始行の取得
            if (7 < intHeaderRoundStartGyou)
            {
                // A round list that ends below row 7 moves both the record list's bottom row and
                // the rule to its last row; otherwise both stay at 7. For example, five entries
                // end on row 9, so the rule is on row 9 and the body starts on row 10.
                intMaxRoundStatrtGyou = intHeaderRoundStartGyou;
                intLineGyou = intHeaderRoundStartGyou;
            }


            //記録一覧構造体のリスト
            List<string> lstRekidai;
            // The pass-list flags are not checked here, unlike in the other two headers, so a
            // successful SQL_Rekidai always writes the list.
            if (this.SQL_Rekidai(result, intKirokuKB, out lstRekidai))
            {
                XlsFormat.Clear();
                //フォントサイズ8
                XlsFormat.SetFontSize = intFontSize2;
                XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                // At most six entries are printed, from the bottom row upward. For example, with 8
                // entries and bottom row 7, entries 6 down to 1 go to rows 7 down to 2, and
                // entries 7 and 8 are dropped.
                int intMaxCountRekidai = lstRekidai.Count;

                //記録が６を超えたら、６つまで出力。
                if (6 < lstRekidai.Count)
                {
                    intMaxCountRekidai = 6;
                }

                for (int i = intMaxCountRekidai; 0 < i; i--)
                {
                    exlParamExcelFile.Write2(intMaxRoundStatrtGyou, 1, lstRekidai[i - 1].ToString(), XlsFormat);
                    intMaxRoundStatrtGyou = intMaxRoundStatrtGyou - 1;
                }
            }

            //線を引く
            exlParamExcelFile.Line(intLineGyou, 1, intLineGyou, intParamRightEndColumnIndex);

            //１行目の高さを20、２行目から、intLineGyouの行の高さを11に変更する。
            UtilityEfml.Common.Xls.ExcelWriteFormat XlsFormat2 = new UtilityEfml.Common.Xls.ExcelWriteFormat();

            // Row 1 gets height 20, and rows 2 through the rule row get 11.
            exlParamExcelFile.SetRowHeight(1, 1, 20.00, XlsFormat2);

            for (int i = 2; i <= intLineGyou; i++)
            {
                exlParamExcelFile.SetRowHeight(i, 1, 11.00, XlsFormat2);
            }

            //記録部は、intLineGyou+1行目からスタート
            return intLineGyou + 1;
        }
        #endregion

        #region SQL文

        #region 競技名取得
        /// <summary>
        /// 競技名取得
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="intParamKirokuKB">記録区分</param>
        /// <returns>競技名(競技の情報なしの場合は空文字)</returns>
        protected string SQL_Kyogimei(out int intParamShumokuKB, out int intParamKirokuKB)
        {
            // Finds the event by tournament, event and sub number, passing the "Mixed" code as
            // SYUMOKUKUBUN_KON. On a hit it returns the first row's KYOGIMEI, returns and stores
            // both divisions, passes them to XmlCov and loads round data. With no row it returns
            // an empty name and int.MinValue for both divisions, and the fields and XmlCov are
            // left unchanged.
            string result = string.Empty;
            /*競技情報を検索して競技名取得 & 競技種目区分取得 & 記録区分取得*/
            UtilityEfml.Common.Xml.AthleticEvents prmStanAth = new UtilityEfml.Common.Xml.AthleticEvents();
            int iKonseiKb = prmStanAth.GetCode("Mixed");
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa301 result2 = CoreGadgets.DataAccess.PrintForResultRegistration.ExecuteSQL_SELa301(new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa301Parameters
            {
                TAIKAINO = ValueTAIKAINO,
                KYOGINO = ValueKYOGINO,
                SYUMOKUNO_SUB = ValueSubNo,
                SYUMOKUKUBUN_KON = new int?(iKonseiKb)
            });
            //競技名の取得に成功したら
            if (1 <= result2.Items.GetLength(0))
            {
                // Only the first row is used when several rows come back.
                result = result2.Items[0].KYOGIMEI;
                intParamShumokuKB = result2.Items[0].SYUMOKUKUBUN;
                intParamKirokuKB = result2.Items[0].KIROKUKUBUN;

                //フィールド記録の種目区分を取得
                this.mSyumokuKbn = result2.Items[0].SYUMOKUKUBUN;
                //フィールド記録の記録区分を取得
                this.mKirokuKbn = result2.Items[0].KIROKUKUBUN;

                //「種目区分」「記録区分」の取得
                this.XmlCov.SetParam(intParamKirokuKB, intParamShumokuKB);

                // XmlCov's round data for this event comes from SQL_SELa308.
                CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa308Parameters param = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa308Parameters();
                param.TAIKAINO = ValueTAIKAINO;
                param.KYOGINO = ValueKYOGINO;
                param.SUBNO = ValueSubNo;
                CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa308 result3 = CoreGadgets.DataAccess.PrintForResultRegistration.ExecuteSQL_SELa308(param);
                XmlCov.SetRoundData(result3.ResultSet.Tables[0]);
            }
            else
            {
                //取得失敗
                result = string.Empty;
                // int.MinValue marks a missing event. Callers in this class pass it on unchanged
                // to SQL_TAIKAI and SQL_Rekidai.
                intParamShumokuKB = int.MinValue;
                intParamKirokuKB = int.MinValue;
            }
            return result;
        }
        #endregion

        #region 大会名取得
        /// <summary>
        /// 大会の情報がとれるか
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="strParamTaikaiShousai">大会名称</param>
        /// <param name="strParamShinpanChou">審判長</param>
        /// <param name="strParamKirokuShunin">記録主任</param>
        /// <param name="strParamShinpanChou_2">審判長_2</param>
        protected void SQL_TAIKAI(int intParamShumokuKB, out string strParamTaikaiShousai, out string strParamShinpanChou, out string strParamKirokuShunin, out string strParamShinpanChou_2)
        {
            //大会情報
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa302Parameters param2 = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa302Parameters();
            // Reads the tournament row. If none exists, it throws an Exception that carries the
            // tournament number and has Source set. Otherwise it returns the details text, the
            // referee for the given division, the chief recorder and, for combined events only,
            // the referee for the "Mixed" code.
            param2.TAIKAINO = ValueTAIKAINO;
            /*大会情報を検索*/
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa302 result3 = CoreGadgets.DataAccess.PrintForResultRegistration.ExecuteSQL_SELa302(param2);
            if (result3.Items.GetLength(0) <= 0)
            {
                //大会の情報がない
                throw new Exception("大会情報の取得に失敗しました。\n大会NO:" + ValueTAIKAINO.ToString())
                {
                    Source = "MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.BaseExecute.SQL_TAIKAI()"
                };
            }
            else
            {
                //大会の情報がとれたとき
                strParamTaikaiShousai = this.GetOriginalSyousai(result3.Items[0].SYOSAI);
                // XmlCov.Sinpan picks the referee name from the tournament's first DataRow by the
                // shumoku division. An int.MinValue from a failed SQL_Kyogimei is passed through
                // as it is.
                strParamShinpanChou = XmlCov.Sinpan(intParamShumokuKB, result3.ResultSet.Tables[0].Rows[0]);
                strParamKirokuShunin = result3.Items[0].KIROKU_SYUNIN;
                // KonseiFLG must be set before this call for the second name to be filled.
                // Otherwise the name is empty and the headers print the normal referee.
                if (KonseiFLG)
                {
                    UtilityEfml.Common.Xml.AthleticEvents prmStanAth = new UtilityEfml.Common.Xml.AthleticEvents();
                    strParamShinpanChou_2 = XmlCov.Sinpan(prmStanAth.GetCode("Mixed"), result3.ResultSet.Tables[0].Rows[0]);
                }
                else
                {
                    strParamShinpanChou_2 = string.Empty;
                }
            }
        }
        #endregion

        #region 順位判定による通過者(文字列の取得)
        /// <summary>
        /// 順位判定による通過者(文字列の取得)
        /// </summary>
        /// <param name="intParamPlus">通過予定人数の数</param>
        /// <returns>文字列</returns>
        protected string Write_RankedByOrder(int intParamPlus)
        {
            //順位判定通過者のタイトルを取得
            UtilityEfml.Common.Xml.AdvancingType prmStanAdv = new UtilityEfml.Common.Xml.AdvancingType();
            // The title comes from AdvancingType.TitleSelect, and a new AdvancingType is created
            // on each call.
            return prmStanAdv.TitleSelect(intParamPlus);
        }
        #endregion

        #region 記録一覧
        /// <summary>記録一覧の取得</summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="intParamKirokuKB">記録区分</param>
        /// <param name="lstParamRekidaiInf">記録一覧の項目一覧</param>
        /// <returns>記録一覧の取得成功で、True</returns>
        protected bool SQL_Rekidai(int intParamShumokuKB, int intParamKirokuKB, out List<string> lstParamRekidaiInf)
        {
            try
            {
                // The out list is assigned first and then assigned again by RekidaiList. The
                // SQL_SELa303 rows come from the three-argument overload, which redirects a
                // combined event to its first event number.
                lstParamRekidaiInf = new List<string>();

                CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa303 SQL_SELa303Item = this.SQL_Rekidai(ValueTAIKAINO, ValueKYOGINO, ValueSubNo);

                UtilityEfml.Common.CommonSQL cc = new UtilityEfml.Common.CommonSQL();

                // Success is whatever CommonSQL.RekidaiList reports for the SQL_SELa303 table,
                // together with the divisions passed in.
                return cc.RekidaiList(intParamShumokuKB, intParamKirokuKB, SQL_SELa303Item.ResultSet.Tables[0], out lstParamRekidaiInf);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Also returns raw SQL_SELa303 rows as Rekidai structs, but the loop breaks once i reaches
        /// 1, so at most two are kept. For example, with five rows, i = 0 adds one, and i = 1 adds
        /// the second and stops. The string list is still built from the whole table.
        /// </summary>
        protected bool SQL_Rekidai(int intParamShumokuKB, int intParamKirokuKB, out List<string> lstParamRekidaiInf,
            out List<Rekidai> lstParamRekidaiLapInf)
        {
            try
            {
                lstParamRekidaiInf = new List<string>();

                CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa303 SQL_SELa303Item = this.SQL_Rekidai(ValueTAIKAINO, ValueKYOGINO, ValueSubNo);

                lstParamRekidaiLapInf = new List<Rekidai>();
                // Rekidai is a struct, so each Add stores a copy of the current values of this one
                // reused local.
                Rekidai rekidai;
                for (int i = 0; i < SQL_SELa303Item.Items.Length; i++)
                {
                    rekidai.NO = SQL_SELa303Item.Items[i].REKIDAINO;
                    rekidai.Title = SQL_SELa303Item.Items[i].COMMENTMEI;
                    // SOKUTEI fills KirokuFLG, the flag for whether the entry is a recorded
                    // target.
                    rekidai.KirokuFLG = SQL_SELa303Item.Items[i].SOKUTEI;
                    lstParamRekidaiLapInf.Add(rekidai);
                    if (1 <= i)
                    {
                        break;
                    }
                }
                UtilityEfml.Common.CommonSQL cc = new UtilityEfml.Common.CommonSQL();
                return cc.RekidaiList(intParamShumokuKB, intParamKirokuKB, SQL_SELa303Item.ResultSet.Tables[0], out lstParamRekidaiInf);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Works out which event number the record list belongs to. SQL_SELab01 is run with
        /// GATTAINO set to the event number. When its COUNT is exactly 1, the number becomes the
        /// first KYOGINO from SQL_SEL1504, the first event of the combined competition. SQL_SELa303
        /// is then queried with that number and the sub number.
        /// </summary>
        protected CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa303 SQL_Rekidai(int intParamTaikaiNo, int intParamKyougiNo, int intParamSubNo)
        {
            try
            {
                int intKyougiNo = intParamKyougiNo;
                //混成競技かどうかのチェック
                CoreGadgets.DataAccess.QueryEvaluators.SQL_SELab01 Sab01Items = CoreGadgets.DataAccess.PrintCommon.ExecuteSQL_SELab01(new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELab01Parameters
                {
                    TAIKAINO = intParamTaikaiNo,
                    GATTAINO = intParamKyougiNo
                });


                // Reads row 0, so the count query must return a row. A COUNT of 0 or above 1 keeps
                // the given event number.
                if (Sab01Items[0].COUNT == 1)
                {
                    //混成の最初の競技番号を取得する
                    CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL1504Parameters param3 = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL1504Parameters();
                    param3.TAIKAINO = intParamTaikaiNo;
                    param3.GATTAINO = intParamKyougiNo;
                    CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL1504 result3 = CoreGadgets.DataAccess.CombineEvents.ExecuteSQL_SEL1504(param3);
                    intKyougiNo = result3[0].KYOGINO;
                }

                return CoreGadgets.DataAccess.PrintForResultRegistration.ExecuteSQL_SELa303(new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa303Parameters
                {
                    TAIKAINO = intParamTaikaiNo,
                    KYOGINO = intKyougiNo,
                    SABUNO = new int?(intParamSubNo)
                });
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region　最小可能通過者情報
        /// <summary>
        /// 最小可能通過者情報があるか
        /// </summary>
        /// <param name="RoundList">最小可能通過者の一覧</param>
        /// <returns>取得できた場合、TRUE</returns>
        protected bool SQL_NETTEI(out List<string> RoundList)
        {
            // Queries SQL_SELa304 for the current tournament, event and sub number, and lets
            // CommonSQL.NetteiList build the lines and the success flag. Callers in this class use
            // the list and do not read the flag.
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa304 result2 = CoreGadgets.DataAccess.PrintForResultRegistration.ExecuteSQL_SELa304(new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa304Parameters
            {
                TAIKAINO = ValueTAIKAINO,
                KYOGINO = ValueKYOGINO,
                SUBNO = ValueSubNo
            });
            UtilityEfml.Common.CommonSQL cc = new UtilityEfml.Common.CommonSQL();
            return cc.NetteiList(result2.ResultSet.Tables[0], out RoundList);
        }
        #endregion

        /// <summary>
        /// フィールド競技(長高投)の競技情報の取得
        /// </summary>
        /// <param name="lstParamRoundKumiList">ラウンド・組の一覧</param>
        /// <returns>取得できた場合、TRUE</returns>
        protected bool SQL_KyougiNitteiForFieldKyougi(out List<string> lstParamRoundKumiList)
        {
            // Builds the round and heat lines for field events from SQL_SELb713 through
            // CommonSQL.GetKyougiNitteiInfForFiledKyougi, passing KonseiFLG. The return value is
            // that call's flag, and Output_Header3 falls back to SQL_NETTEI when it is false.
            bool blnRes = false;

            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELb713Parameters param3 = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELb713Parameters();
            param3.TAIKAINO = ValueTAIKAINO;
            param3.KYOGINO = ValueKYOGINO;
            param3.SUBNO = ValueSubNo;
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELb713 result3 = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELb713(param3);

            UtilityEfml.Common.CommonSQL cc = new UtilityEfml.Common.CommonSQL();

            blnRes = cc.GetKyougiNitteiInfForFiledKyougi(KonseiFLG, result3.ResultSet.Tables[0], out lstParamRoundKumiList);

            if (blnRes)
            {
                blnRes = true;
            }
            return blnRes;
        }

        #region フィールド用ラップ記録情報
        /// <summary>
        /// ラップ記録情報があるか
        /// </summary>
        /// <param name="strParamLapMei">ラップ名称</param>
        /// <param name="strParamLapMeiKana">ラップ名称(かな)</param>
        /// <param name="strParamBikou">備考</param>
        /// <param name="intParamID">登録ID</param>
        protected void SQL_Lap(out string strParamLapMei, out string strParamLapMeiKana, out string strParamBikou, out int intParamID)
        {
            //対象の大会から記録LAP情報を取得する
            DataView dtvLapInf = this.SQL_Lap();

            // Filters the lap view, which is sorted by ID, to the current ValueLapNo. When several
            // rows match, the first in ID order is used. When none match, the three strings are
            // empty and the ID is int.MinValue.
            dtvLapInf.RowFilter = "LAPNO = " + ValueLapNo.ToString();

            if (0 < dtvLapInf.Count)
            {
                DataRow dtrLapInf = dtvLapInf[0].Row;

                strParamLapMei = MyParse.TO_Char(dtrLapInf["LAPMEI"]);
                strParamLapMeiKana = MyParse.TO_Char(dtrLapInf["LAPKANA"]);
                strParamBikou = MyParse.TO_Char(dtrLapInf["BIKOU"]);
                intParamID = MyParse.TO_Int(dtrLapInf["ID"]);
            }
            else
            {
                strParamLapMei = string.Empty;
                strParamLapMeiKana = string.Empty;
                strParamBikou = string.Empty;
                intParamID = int.MinValue;
            }
        }

        /// <summary>
        /// 対象の大会から競技情報を取得する
        /// </summary>
        /// <returns>競技情報リスト</returns>
        protected DataView SQL_Lap()
        {
            // Returns all lap rows for the tournament and event as a DataView sorted by ID. The
            // out-parameter SQL_Lap applies its own LAPNO filter on top of it.
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa306Parameters param2 = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa306Parameters();
            param2.TAIKAINO = ValueTAIKAINO;
            param2.KYOGINO = ValueKYOGINO;
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa306 result2 = CoreGadgets.DataAccess.PrintForResultRegistration.ExecuteSQL_SELa306(param2);
            return new DataView(result2.ResultSet.Tables[0])
            {
                Sort = "ID"
            };
        }
        #endregion

        #region NM、FLGの「．」、「＊」の取得
        /// <summary>
        /// NM、FLGの「．」、「＊」の取得
        /// </summary>
        /// <param name="dtrParamMainInf">記録情報</param>
        /// <param name="dtvParamShigiInf">レーン情報</param>
        /// <param name="intParamLane">レーン</param>
        /// <returns>判定結果</returns>
        protected bool CheckNMFLG(DataRow dtrParamMainInf, DataView dtvParamShigiInf, int intParamLane)
        {
            try
            {
                // ToTable copies the lane view into a new table, so the LANE filter is applied
                // without changing the caller's view. The method returns false right away when the
                // lane has no rows.
                DataTable dtTmpLane = dtvParamShigiInf.ToTable();
                DataView dvwTmpShigi = new DataView(dtTmpLane);
                // The lane number is formatted straight into the filter expression; for example,
                // lane 3 gives "LANE = 3".
                dvwTmpShigi.RowFilter = string.Format("LANE = {0}", intParamLane);
                if (dvwTmpShigi.Count <= 0)
                {
                    return false;
                }

                // 競技状態判定クラス
                CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa30aParameters param = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa30aParameters();
                param.TAIKAINO = ValueTAIKAINO;
                param.KYOGINO = ValueKYOGINO;
                CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa30a result2 = CoreGadgets.DataAccess.PrintForResultRegistration.ExecuteSQL_SELa30a(param);
                // The shumoku division comes from SQL_SELa30a's first row when one exists.
                // Otherwise it is mSyumokuKbn, which SQL_Kyogimei must already have set.
                int intkm_kb = mSyumokuKbn;
                if (0 < result2.Items.Length)
                {
                    intkm_kb = result2.Items[0].SYUMOKUKUBUN;
                }
                // Builds one row per lane row. Each row repeats the main row's KIROKU and carries
                // SIGINO and SIGIKIROKU from the lane row, KYOGIFLG fixed to the "Incomplete"
                // code, and TOP8 when the main row has a TOP8SIGIJUN3 column.
                DataTable dtbMainTable = new DataTable();

                dtbMainTable.Columns.Add("KIROKU", typeof(decimal));
                dtbMainTable.Columns.Add("SIGINO", typeof(Int32));
                dtbMainTable.Columns.Add("KYOGIFLG", typeof(Int32));
                dtbMainTable.Columns.Add("SIGIKIROKU", typeof(decimal));
                dtbMainTable.Columns.Add("TOP8", typeof(string));

                DataRow drw;
                decimal dcTmp;
                int intTmp;
                DataRowView drvTmpShigi;

                UtilityEfml.Common.Xml.EventState prmStanEvSt = new UtilityEfml.Common.Xml.EventState();
                int intKyougiNow = prmStanEvSt.GetCode("Incomplete");

                //NM,FLグをチェックする
                for (int lngTmp = 0; lngTmp < dvwTmpShigi.Count; lngTmp++)
                {
                    drw = dtbMainTable.NewRow();
                    dcTmp = MyParse.TO_Decimal(dtrParamMainInf["KIROKU"]);
                    // Values not greater than int.MinValue are treated as missing, and that column
                    // is left DBNull. The same rule applies to SIGINO and SIGIKIROKU below.
                    if (dcTmp > int.MinValue)
                    {
                        drw["KIROKU"] = dcTmp;
                    }
                    drvTmpShigi = dvwTmpShigi[lngTmp];

                    intTmp = MyParse.TO_Int(drvTmpShigi["SIGINO"]);
                    if (intTmp > int.MinValue)
                    {
                        drw["SIGINO"] = intTmp;
                    }

                    drw["KYOGIFLG"] = intKyougiNow;
                    dcTmp = MyParse.TO_Decimal(drvTmpShigi["SIGIKIROKU"]);
                    if (dcTmp > int.MinValue)
                    {
                        drw["SIGIKIROKU"] = dcTmp;
                    }
                    if (dtrParamMainInf.Table.Columns.Contains("TOP8SIGIJUN3"))
                    {
                        // The column was added as "TOP8" and is written as "Top8".
                        // DataColumnCollection falls back to a case-insensitive name match, so
                        // this reaches the same column.
                        drw["Top8"] = MyParse.TO_Char(dtrParamMainInf["TOP8SIGIJUN3"]);
                    }
                    dtbMainTable.Rows.Add(drw);
                }
                // The result comes from XmlCov.NMChk, given the built table, ValueRoundNO and the
                // chosen division.
                return XmlCov.NMChk(dtbMainTable, ValueRoundNO, intkm_kb);
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        #endregion

        #region ラウンド名を出力
        /// <summary>
        /// ラウンド名を出力
        /// </summary>
        /// <param name="strParamRoundMei">ラウンド名</param>
        /// <param name="intParamRowIndex">行のINDEX値</param>
        /// <param name="intParamColumnIndex">列のINDEX値</param>
        /// <param name="exlParamExcelFile">ExcelのClass</param>
        protected void OutputRound(string strParamRoundMei, int intParamRowIndex, int intParamColumnIndex,
            UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Writes the round name at the given cell in 12-point bold, left-aligned, then sets
            // that row's height to 15 using the same format object.
            try
            {
                //書式
                UtilityEfml.Common.Xls.ExcelWriteFormat XlsFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                //フォントサイズ12
                XlsFormat.SetFontSize = 12;
                //太字
                XlsFormat.SetFontBold = true;
                //左寄せ
                XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                //ラウンド名を出力
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strParamRoundMei, XlsFormat);
                //行の高さを15に設定
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.00, XlsFormat);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 組名を出力
        /// <summary>
        /// 組名を出力
        /// </summary>
        /// <param name="intParamKumiNo">組番号</param>
        /// <param name="intParamRowIndex">行のINDEX値</param>
        /// <param name="intParamColumnIndex">列のINDEX値</param>
        /// <param name="exlParamExcelFile">ExcelのClass</param>
        /// <returns>true 組名の出力に成功</returns>
        protected bool OutputKumi(int intParamKumiNo, int intParamRowIndex, int intParamColumnIndex, UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            //戻り値
            bool Result;
            try
            {
                //書式
                UtilityEfml.Common.Xls.ExcelWriteFormat XlsFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                //フォントサイズ11
                XlsFormat.SetFontSize = 11;
                //太字
                XlsFormat.SetFontBold = true;
                //左寄せ
                XlsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                //組名の取得
                bool matomece = false;
                // The heat name is built from the current tournament, event, sub, round and
                // ValueKumiNo. matomece is returned alongside it and is later used for the
                // sheet-name form.
                string kumiName = ClientUtilities.CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo, out matomece);

                //ラウンド毎に第1～nまでの組があるかどうか
                if (XmlCov.RoundKumiCnt(ValueRoundNO))
                {
                    //ラウンド毎に第1～nまで組をあったら、組名を出力
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, kumiName, XlsFormat);
                }

                // The sheet-name form of the heat name is stored even when XmlCov.RoundKumiCnt
                // kept the heat name from being written to the sheet.
                m_KumiMeiForSheetMei = ClientUtilities.CommonFunctions.GetKumiMeiToSheetMeiFormat(ValueKumiNo, kumiName, matomece);
                //行の高さを15に設定
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.00, XlsFormat);
                // Result is only ever true; failures reach the caller as exceptions.
                Result = true;
            }
            catch (Exception e)
            {
                throw e;
            }
            return Result;
        }
        #endregion

        #region 競技FLG
        /// <summary>
        /// 競技ＦＬＧチェック
        /// </summary>
        /// <param name="intParamKyougiNo">競技番号</param>
        /// <param name="intParamSubNo">決勝種目</param>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamKumiNo">組番号</param>
        /// <returns>競技が完了している場合、TRUE</returns>
        protected bool KyogiFlgCheck(int intParamKyougiNo, int intParamSubNo, int intParamRoundNo, int intParamKumiNo)
        {
            //競技ＦＬＧを取得する
            CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0c08 result3 = CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c08(new CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0c08Parameters
            {
                TAIKAINO = ValueTAIKAINO,
                KYOGINO = intParamKyougiNo,
                SUBNO = intParamSubNo,
                ROUNDNO = intParamRoundNo,
                KUMINO = intParamKumiNo
            });
            // Reads the heat's KYOGIFLG through SQL_SEL0c08 and returns true only when the first
            // row equals EventState's "Completed" code. No row, or any other state, gives false.
            // The event, sub, round and heat come from the arguments, and only the tournament
            // comes from ValueTAIKAINO.
            if (result3.Items.Length <= 0)
            {
                return false;
            }
            if (result3.Items[0].KYOGIFLG == EventState.GetCode("Completed"))
            {
                return true;
            }
            return false;
        }
        #endregion
        #endregion
    }
}
