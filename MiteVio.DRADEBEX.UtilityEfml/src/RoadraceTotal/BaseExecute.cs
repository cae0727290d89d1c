/*
 * Writes the header block of a results sheet to Excel and provides the lookups that derived report
 * classes use. The constructor sets the header box size and position, creates the XmlCov, IniCov
 * and CommentCov helpers, loads the comment table and clears the three flags. Output_Header and
 * Output_Header2 call SQL_Kyogimei first, because it fills mSyumokuKbn and mKirokuKbn and primes
 * XmlCov. They then call SQL_TAIKAI, SQL_Rekidai and SQL_NETTEI, write each block, draw a rule and
 * return the next free row. KonseiFLG, KukanListFLG and TukaListFLG are read during header output,
 * so a derived class must set them before calling it.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Startup;
using MiteVio.DRADEBEX.CoreGadgets.Control;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
#endregion
namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
{
    #region BaseExecuteクラス
    /// <summary>
    /// 帳票出力を行う親クラス
    /// </summary>
    internal class BaseExecute : BaseInfo
    {
        #region 構造体
        /// <summary>
        /// 種目情報
        /// </summary>
        protected struct Rekidai
        {
            /// <summary>
            /// Only the four-argument SQL_Rekidai overload fills these fields, from REKIDAINO,
            /// COMMENTMEI and SOKUTEI of at most the first two rows of the query result.
            /// </summary>
            internal int NO;
            internal string Title;
            internal int KirokuFLG;
        }

        /// <summary>
        /// 大会詳細の表示位置
        /// </summary>
        protected struct TaikaiSyosaiText
        {
            /// <summary>
            /// Both header methods pass these four values to AddCommentBox as the box position and
            /// size, converting Width and Height to float first.
            /// </summary>
            public float PosY;
            public float PosX;
            public int Width;
            public int Height;

            /// <summary>
            /// 何行目にExcelを下げるのか
            /// </summary>
            public int AfterRow;
        }
        #endregion

        #region メンバ
        //種目区分
        protected int mSyumokuKbn;

        //記録区分
        protected int mKirokuKbn;

        //lenex
        protected XmlCovert XmlCov;

        //設定ファイル取得
        protected IniConvert IniCov;

        //コメントクラス
        protected CommentCollection CommentCov;

        //校正有無
        protected bool KonseiFLG;

        //競技名
        protected string Kyogimei;

        //区間記録一覧実施フラグ
        protected bool KukanListFLG;

        //通過記録一覧実施フラグ
        protected bool TukaListFLG;

        /// <summary>
        /// Set once in the constructor. When the box is shown, AfterRow replaces the default
        /// last-used row of 4, so the list lines start below the box and not under it.
        /// </summary>
        protected TaikaiSyosaiText mTaikaiBox;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// BaseExecuteクラスのコンストラクタ
        /// </summary>
        internal BaseExecute()
        {
            // The inner try covers all four settings together. If any conversion throws, the catch
            // rewrites every field, including ones already read, so the box never mixes configured
            // and default values.
            try
            {
                //帳票位置を設定する
                try
                {
                    // For example, if PrintHeaderWidth is not numeric, Convert.ToInt32 throws, and
                    // PosX and PosY are also reset to 60 and 15 even though they converted.
                    // AfterRow is 9 on both paths.
                    this.mTaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                    this.mTaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                    this.mTaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                    this.mTaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);
                    this.mTaikaiBox.AfterRow = 9;
                }
                catch 
                {
                    this.mTaikaiBox.PosX = 60;
                    this.mTaikaiBox.PosY = 15;
                    this.mTaikaiBox.Width = 392;
                    this.mTaikaiBox.Height = 100;
                    this.mTaikaiBox.AfterRow = 9;
                }

                // Created empty here. SQL_Kyogimei later gives it the event parameters and round
                // data, which SQL_TAIKAI, CheckNMFLG and OutputKumi depend on.
                XmlCov = new XmlCovert();

                IniCov = new IniConvert();
                CommentCov = new CommentCollection();
                // The comment table comes from the first table of the SELa305 result, so if this
                // query fails, construction fails.
                SQL_SELA305 clsSQmSELA305 = PrintForResultRegistration.ExecuteSQL_SELa305();
                this.CommentCov.GetCommentTable(clsSQmSELA305.ResultSet.Tables[0]);
                // All three flags start false. A derived class switches them after construction
                // and before header output to change the referee line and to suppress the list
                // lines.
                this.KonseiFLG = false;
                this.KukanListFLG = false;
                this.TukaListFLG = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Output_Header(ExcelEX出力機能はOutput_Header2に変更)
        /// <summary>
        /// Excelに帳票ヘッダを書き込む
        /// </summary>
        /// <param name="RightEndCol">右端の列(マージ時に指定) 1始まり</param>
        /// <returns>Excel書き込み位置</returns>
        protected virtual int Output_Header(int RightEndCol, ExcelExClass ExcelFile)
        {
            // Layout: row 1 holds the title, rows 2 and 3 hold the right-aligned referee lines,
            // and the list lines go down column 1 from the row after iRow. The right-aligned round
            // lines are placed so they end on the same bottom row when they fit. The returned
            // value is the first row below the horizontal rule.
            try
            {
                //時間を出力する
                if (this.IniCov.Visible_PrintTime)
                {
                    // The page footer is added only when the settings ask for the print time.
                    ExcelFile.PageRightFooder();
                }

                int intSyumokuKbn;
                int intKirokuKbn;
                ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
                WriteFormat.SetFontSize = 14;
                WriteFormat.SetFontBold = true;
                WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                // This must run before SQL_TAIKAI, which takes the event kind from it and reads
                // XmlCov state that this call sets. When no event row exists, both kinds come back
                // as int.MinValue and the title is empty.
                Kyogimei = this.SQL_Kyogimei(out intSyumokuKbn, out intKirokuKbn);

                ExcelFile.Write2(1, 1, PrintStamp(Kyogimei), WriteFormat);

                string Taikaisyosai;
                string Sinpan;
                string Kirokusyunin;
                string Sinpan2;
                this.SQL_TAIKAI(intSyumokuKbn, out Taikaisyosai, out Sinpan, out Kirokusyunin,out Sinpan2);

                // iRow always holds the last used row, and each list line is written one row below
                // it. Without the box the first line goes to row 5; with the box it goes to
                // AfterRow + 1, which is row 10.
                var iRow = 4;
                //大会詳細を印字する
                if (this.IniCov.Visible_TaikaiSyosai)
                {
                    ExcelFile.AddCommentBox(Taikaisyosai, this.mTaikaiBox.PosX, this.mTaikaiBox.PosY, Convert.ToSingle(this.mTaikaiBox.Width), Convert.ToSingle(this.mTaikaiBox.Height), "ＭＳ 明朝", 9);
                    iRow = mTaikaiBox.AfterRow;
                }


                //審判長と記録主任を印字する
                var iCol = 2;
                // iCol counts rows here, not columns. It starts at 2 and is post-incremented by
                // each write, so the referee goes to row 2 and the record chief to row 3, leaving
                // iCol at 4. When this block is skipped, iCol stays 2.
                if (this.IniCov.Visible_PrintReferee)
                {
                    WriteFormat.Clear();
                    WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    int intMergeRow = 2;
                    // Merges rows 2 and 3 up to RightEndCol, and the column it returns is where
                    // both lines are written.
                    var intRightMergeCol = ExcelFile.RightColMerge(iCol, RightEndCol, intMergeRow);

                    //混成種目は第1審判長も取得して出力
                    if (KonseiFLG && !string.IsNullOrEmpty(Sinpan2))
                    {
                        // Sinpan2 replaces Sinpan only when KonseiFLG is set and Sinpan2 is
                        // non-empty. An empty Sinpan2 falls back to the ordinary referee.
                        ExcelFile.Write3(iCol++, intRightMergeCol, "審 判 長：" + Sinpan2, WriteFormat, 9);
                    }
                    else
                    {
                        ExcelFile.Write3(iCol++, intRightMergeCol, "審 判 長：" + Sinpan, WriteFormat, 9);
                    }
                    
                    ExcelFile.Write3(iCol++, intRightMergeCol, "記録主任：" + Kirokusyunin, WriteFormat, 9);
                }

                //風は記録表に記載するように変更（記録表ではコメントとしてセルに入力する）
                //種目情報の取得
                List<string> Rekidaistring;
                // The query runs even when a list flag is set, but lines are written only when it
                // returns true and neither KukanListFLG nor TukaListFLG is set.
                if (this.SQL_Rekidai(intSyumokuKbn, intKirokuKbn, out Rekidaistring))
                {
                    if (this.KukanListFLG == false && this.TukaListFLG == false)
                    {
                        WriteFormat.Clear();
                        WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                        for (int i = 0; i < Rekidaistring.Count; i++)
                        {
                            iRow++;
                            ExcelFile.Write3(iRow, 1, Rekidaistring[i].ToString(), WriteFormat, 9);
                        }

                    }
                }

                if (iRow == 1) iRow = 3;

                //風速以下を印字する
                if (this.IniCov.Visible_PrintRound)
                {
                    WriteFormat.Clear();
                    WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    //内訳の取得
                    List<string> NettiString;
                    this.SQL_NETTEI(out NettiString);
                    // The round lines should end on the current bottom row, so they start at iRow
                    // - count. If that would overlap the referee rows, they start just below them
                    // and push the bottom down instead. Example: iRow 7, iCol 4, 2 lines gives
                    // rows 6–7. With 5 lines, 7 < 9, so they fill rows 5–9.
                    if (iRow < NettiString.Count + iCol)
                    {
                        iRow = iCol;
                    }
                    else
                    {
                        iRow -= NettiString.Count;
                    }

                    //右結合列
                    int intRightMergeCol = RightEndCol;
                    if (0 < NettiString.Count)
                    {
                        // The merge starts at the first round line and is as many rows tall as
                        // there are lines. With no lines, RightEndCol is kept but nothing is
                        // written.
                        intRightMergeCol = ExcelFile.RightColMerge(iRow + 1, RightEndCol, NettiString.Count);
                    }
                    for (int j = 0; j < NettiString.Count; j++)
                    {
                        iRow++;
                        ExcelFile.Write3(iRow, intRightMergeCol, NettiString[j].ToString(), WriteFormat, 9);
                    }
                }
                //横線を引く
                ExcelFile.Line(iRow, 1, iRow, RightEndCol);
                iRow++;

                //書き込み位置戻す
                return iRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Output_Header2
        /// <summary>
        /// Excelに帳票ヘッダを書き込む
        /// </summary>
        /// <param name="RightEndCol">右端の列(マージ時に指定) 1始まり</param>
        /// <returns>Excel書き込み位置</returns>
        /// <remarks>ExcelEX出力に移行 Ver1.0.7.0から</remarks>
        protected virtual int Output_Header2(int RightEndCol,ExcelExClass ExcelFile)
        {
            // Follows the same steps as Output_Header but uses a 16-point title, size 8 body text
            // and RightColMerge2. It adds two steps: it moves the list lines when the round lines
            // push the bottom down, and it fixes the heights of the header rows.
            try
            {
                //時間を出力する
                if (this.IniCov.Visible_PrintTime)
                {
                    ExcelFile.PageRightFooder();
                }

                
                int intSyumokuKbn;
                int intKirokuKbn;

                ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
                WriteFormat.SetFontSize = 16;
                WriteFormat.SetFontBold = true;
                WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                Kyogimei = this.SQL_Kyogimei(out intSyumokuKbn, out intKirokuKbn);

                ExcelFile.Write2(1, 1, PrintStamp(Kyogimei), WriteFormat);

                string Taikaisyosai;
                string Sinpan;
                string Kirokusyunin;
                string Sinpan2;
                this.SQL_TAIKAI(intSyumokuKbn, out Taikaisyosai, out Sinpan, out Kirokusyunin, out Sinpan2);

                var iRow = 4;
                //大会詳細を印字する
                if (this.IniCov.Visible_TaikaiSyosai)
                {
                    ExcelFile.AddCommentBox(Taikaisyosai, this.mTaikaiBox.PosX, this.mTaikaiBox.PosY, Convert.ToSingle(this.mTaikaiBox.Width), Convert.ToSingle(this.mTaikaiBox.Height), "ＭＳ 明朝", 9);
                    iRow = mTaikaiBox.AfterRow;
                }


                //審判長と記録主任を印字する
                var iCol = 2;
                if (this.IniCov.Visible_PrintReferee)
                {
                    WriteFormat.Clear();
                    WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    int intMergeRow = 2;
                    var intRightMergeCol = ExcelFile.RightColMerge(iCol, RightEndCol, intMergeRow);

                    //混成種目は第1審判長も取得して出力
                    if (KonseiFLG && !string.IsNullOrEmpty(Sinpan2))
                    {
                        ExcelFile.Write3(iCol++, intRightMergeCol, "審 判 長：" + Sinpan2, WriteFormat, 8);
                    }
                    else
                    {
                        ExcelFile.Write3(iCol++, intRightMergeCol, "審 判 長：" + Sinpan, WriteFormat, 8);
                    }

                    ExcelFile.Write3(iCol++, intRightMergeCol, "記録主任：" + Kirokusyunin, WriteFormat, 8);
                }

                // These record whether the list lines were written and on which row they ended, so
                // they can be moved later.
                bool blnVisibleRekidai = false;
                int intRekidaiEndRow = 0;
                //風は記録表に記載するように変更（記録表ではコメントとしてセルに入力する）
                //種目情報の取得
                List<string> Rekidaistring;
                if (this.SQL_Rekidai(intSyumokuKbn, intKirokuKbn, out Rekidaistring))
                {
                    if (this.KukanListFLG == false && this.TukaListFLG == false)
                    {
                        WriteFormat.Clear();
                        WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                        for (int i = 0; i < Rekidaistring.Count; i++)
                        {
                            iRow++;
                            ExcelFile.Write3(iRow, 1, Rekidaistring[i].ToString(), WriteFormat, 8);
                        }
                        blnVisibleRekidai = true;
                        intRekidaiEndRow = iRow;
                    }

                }

                if (iRow == 1) iRow = 3;

                // Set only when the round lines could not end on the current bottom row and were
                // placed below the referee rows instead.
                bool blnMoveDown = false;
                //風速以下を印字する
                if (this.IniCov.Visible_PrintRound)
                {
                    WriteFormat.Clear();
                    WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    //内訳の取得
                    List<string> NettiString;
                    this.SQL_NETTEI(out NettiString);

                    if (iRow < NettiString.Count + iCol)
                    {
                        iRow = iCol;
                        blnMoveDown = true;
                    }
                    else
                    {
                        iRow -= NettiString.Count;
                    }
                    
                    

                    //右結合列
                    int intRightMergeCol = RightEndCol;
                    if (0 < NettiString.Count)
                    {
                        intRightMergeCol = ExcelFile.RightColMerge2(iRow + 1, RightEndCol, NettiString.Count);
                    }
                    for (int j = 0; j < NettiString.Count; j++)
                    {
                        iRow++;
                        ExcelFile.Write3(iRow, intRightMergeCol, NettiString[j].ToString(), WriteFormat, 8);
                    }

                }

                //風速の最後行と記録表の最後行を合わせる
                if (blnVisibleRekidai)
                {
                    // Clears the list lines from their old rows and rewrites them so their last
                    // line shares the bottom row with the round lines. Example: lines on rows 5–6,
                    // iCol 4, 3 round lines on 5–7; rows 6 and 5 are cleared and the lines are
                    // rewritten on 6–7.
                    if (blnMoveDown)
                    {
                         
                         WriteFormat.Clear();
                        WriteFormat.SetFontSize = 8;
                        WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                        //空白列を取り除く
                        for (var intCount = 0; intCount < Rekidaistring.Count; intCount++)
                        {
                            // Walks upward from intRekidaiEndRow, one row per line, which covers
                            // exactly the rows written earlier.
                            ExcelFile.Write2(intRekidaiEndRow - intCount, 1, string.Empty, WriteFormat);
                        }

                        // Starts one row above the first target row because the loop increments
                        // before each write.
                        var intEndRow = iRow - Rekidaistring.Count;
                        //再度セットする
                        for (var intCount2 = 0; intCount2 < Rekidaistring.Count; intCount2++)
                        {
                            intEndRow++;
                            ExcelFile.Write2(intEndRow, 1, Rekidaistring[intCount2].ToString(), WriteFormat);
                        }
                    }

                }

                
                //横線を引く
                ExcelFile.Line(iRow, 1, iRow, RightEndCol);
                iRow++;
               
                //半分調整
                ExcelWriteFormat HalfFormat = new ExcelWriteFormat();
                // Applies a default format with height 11 to every row from 2 through the returned
                // row, which includes the empty row below the rule. Row 1, the title row, is left
                // alone.
                for (int intRow = 2; intRow <= iRow; intRow++)
                {
                    ExcelFile.SetRowHeight(intRow, 1, 11, HalfFormat);
                }

                //書き込み位置戻す
                return iRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        
        #region SQL_Kyogimei 種目情報を取得して、帳票記載用の競技名を作成して返すメソッド
        /// <summary>
        /// 種目情報を取得して、帳票記載用の競技名を作成して返すメソッド
        /// </summary>
        /// <param name="SyumokuKbn">種目区分の格納</param>
        /// <param name="KirokuKbn">記録区分の格納</param>
        /// <returns>帳票記載用の競技名</returns>
        protected string SQL_Kyogimei(out int SyumokuKbn, out int KirokuKbn)
        {
            // Queries SELa301 by meeting, event and sub number together with the code for "Mixed",
            // and reads only the first row. Only on a hit does it store both kinds in the fields
            // and load XmlCov; otherwise the fields and XmlCov keep their earlier state.
            string Kyogimei = string.Empty;

            try
            {
                //混成種目区分の取得
                AthleticEvents athleticEvents = new AthleticEvents();
                // The code is looked up by name on every call and sent as SYUMOKUKUBUN_KON.
                int intCombineCode = athleticEvents.GetCode("Mixed");

                SQL_SELa301Parameters Param = new SQL_SELa301Parameters();
                Param.TAIKAINO = this.ValueTAIKAINO;
                Param.KYOGINO = this.ValueKYOGINO;
                Param.SYUMOKUNO_SUB = this.ValueSubNo;
                Param.SYUMOKUKUBUN_KON = intCombineCode;
                SQL_SELa301 clsSQlSELa301 = PrintForResultRegistration.ExecuteSQL_SELa301(Param);
                if (1 <= clsSQlSELa301.Items.GetLength(0))
                {
                    Kyogimei = clsSQlSELa301.Items[0].KYOGIMEI;
                    SyumokuKbn = clsSQlSELa301.Items[0].SYUMOKUKUBUN;
                    KirokuKbn = clsSQlSELa301.Items[0].KIROKUKUBUN;

                    this.mSyumokuKbn = clsSQlSELa301.Items[0].SYUMOKUKUBUN;
                    this.mKirokuKbn = clsSQlSELa301.Items[0].KIROKUKUBUN;

                    // The record kind is passed first and the event kind second, the reverse of
                    // the out parameter order.
                    XmlCov.SetParam(KirokuKbn, SyumokuKbn);

                    SQL_SELa308Parameters param = new SQL_SELa308Parameters();

                    param.TAIKAINO = ValueTAIKAINO;
                    param.KYOGINO = ValueKYOGINO;
                    param.SUBNO = ValueSubNo;
                    SQL_SELa308 a308rs = PrintForResultRegistration.ExecuteSQL_SELa308(param);
                    // Round data comes from the first table of SELa308, which is queried by
                    // meeting, event and sub number.
                    XmlCov.SetRoundData(a308rs.ResultSet.Tables[0]);
                }
                else
                {
                    Kyogimei = string.Empty;
                    SyumokuKbn = int.MinValue;
                    KirokuKbn = int.MinValue;
                }
                return Kyogimei;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SQL_TAIKAI 大会情報を取得するメソッド
        /// <summary>
        /// 大会情報を取得するメソッド
        /// </summary>
        /// <param name="SyumokuKbn">大会情報</param>
        /// <param name="TaikaiSyosai">大会詳細</param>
        /// <param name="SinpanCyo">審判長</param>
        /// <param name="KirokuSyunin">記録主任</param>
        protected void SQL_TAIKAI(int SyumokuKbn, out string TaikaiSyosai, out string SinpanCyo, out string KirokuSyunin,out string SinpanCyo2)
        {
            // Queries SELa302 by meeting number alone. An empty result throws with the meeting
            // number in the message, which stops header output.
            try
            {

                SQL_SELa302Parameters Param = new SQL_SELa302Parameters();
                Param.TAIKAINO = this.ValueTAIKAINO;

                SQL_SELa302 clsSQlSELa302 = PrintForResultRegistration.ExecuteSQL_SELa302(Param);
                if (clsSQlSELa302.Items.GetLength(0) <= 0)
                {
                    throw new Exception("大会情報の取得に失敗しました。\n大会NO:" + this.ValueTAIKAINO)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.BaseExecute.SQL_TAIKAI()"
                    };
                }
                // Details and the record chief come straight from the first item. The referee is
                // resolved by XmlCov.Sinpan from the event kind and the same row as a DataRow, so
                // it relies on the setup done by SQL_Kyogimei.
                TaikaiSyosai = clsSQlSELa302.Items[0].SYOSAI;

                //Lenexファイルから審判長を取得する
                SinpanCyo = XmlCov.Sinpan(SyumokuKbn, clsSQlSELa302.ResultSet.Tables[0].Rows[0]);

                KirokuSyunin = clsSQlSELa302.Items[0].KIROKU_SYUNIN;

                //混成種目は第1審判長も取得する
                if (KonseiFLG)
                {
                    AthleticEvents athleticEvents = new AthleticEvents();
                    // The second referee uses the "Mixed" code in place of the event kind. It is
                    // filled only when KonseiFLG is already set at call time.
                    SinpanCyo2 = XmlCov.Sinpan(athleticEvents.GetCode("Mixed"), clsSQlSELa302.ResultSet.Tables[0].Rows[0]);
                }
                else
                {
                    SinpanCyo2 = string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Write_RankedByOrder
        /// <summary>
        /// 順位を書き込む
        /// </summary>
        /// <param name="PLUS">文字数</param>
        /// <returns>帳票記載文</returns>
        protected string Write_RankedByOrder(int PLUS)
        {
            try
            {
                // The result is exactly what AdvancingType.TitleSelect returns for PLUS.
                AdvancingType advancingType = new AdvancingType();
                return advancingType.TitleSelect(PLUS);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SQL_Rekidai(風・気温)(種目情報を取得して、ヘッダ出力に必要な種目情報を取得する)
        /// <summary>
        /// 種目情報を取得して、ヘッダ出力に必要な種目情報を取得する
        /// </summary>
        /// <param name="RekidaiList"></param>
        /// <returns></returns>
        protected bool SQL_Rekidai(int SyumokuKbn, int KirokuKbn, out List<string> RekidaiList)
        {
            try
            {
                // Runs the event-number lookup below, then CommonSQL.RekidaiList builds the lines
                // from the first result table. Its bool result is returned unchanged.
                RekidaiList = new List<string>();

                SQL_SELa303 sqlSELa303 = this.SQL_Rekidai(this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo);


                CommonSQL cSQL = new CommonSQL();
                return cSQL.RekidaiList(SyumokuKbn, KirokuKbn, sqlSELa303.ResultSet.Tables[0], out RekidaiList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 種目情報を取得して、ヘッダ出力に必要な種目情報を取得する（ラップ対応）
        /// </summary>
        /// <param name="RekidaiList">帳票出力用の緯の整列</param>
        /// <returns></returns>
        protected bool SQL_Rekidai(int SyumokuKbn, int KirokuKbn, out List<string> RekidaiList, out List<Rekidai> RekidaiLapList)
        {
            try
            {
                RekidaiList = new List<string>();

                SQL_SELa303 sqlSELa303 = this.SQL_Rekidai(this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo);

                // Alongside the text lines, this overload collects structured entries from the
                // typed items of the same result.
                RekidaiLapList = new List<Rekidai>();
                //必要な緯を取得
                for (int i = 0; i < sqlSELa303.Items.Length; i++)
                {
                    // The break after the second pass keeps at most two entries: five rows give
                    // two entries, one row gives one, and no rows give an empty list.
                    Rekidai clsRekidaiWk;
                    clsRekidaiWk.NO = sqlSELa303.Items[i].REKIDAINO;
                    clsRekidaiWk.Title = sqlSELa303.Items[i].COMMENTMEI;
                    clsRekidaiWk.KirokuFLG = sqlSELa303.Items[i].SOKUTEI;
                    RekidaiLapList.Add(clsRekidaiWk);

                    //2行まで処理する
                    if (1 <= i) break;
                }

                CommonSQL cSQL = new CommonSQL();
                return cSQL.RekidaiList(SyumokuKbn, KirokuKbn, sqlSELa303.ResultSet.Tables[0], out RekidaiList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 種目情報の取得を行って結果を返却する
        /// </summary>
        /// <returns>取得した種目情報</returns>
        protected SQL_SELa303 SQL_Rekidai(int TAIKAINO, int KYOGINO, int SABUNO)
        {
            try
            {
                // The incoming number is used unless SELab01, run with it as GATTAINO, reports a
                // COUNT of exactly 1. In that case SEL1504 supplies the event number to use. The
                // first SELab01 row is read without a count check.
                int intKyogiNo = KYOGINO;

                SQL_SELab01 SvcRecordConcreateForRelayResult = PrintCommon.ExecuteSQL_SELab01(new SQL_SELab01Parameters { TAIKAINO = TAIKAINO, GATTAINO = KYOGINO });
                // Any COUNT other than 1, including 0 or 2, keeps the number that was passed in.
                if (SvcRecordConcreateForRelayResult[0].COUNT == 1)
                {
                    SQL_SEL1504Parameters paramSEL1504 = new SQL_SEL1504Parameters();
                    paramSEL1504.TAIKAINO = TAIKAINO;
                    paramSEL1504.GATTAINO = KYOGINO;
                    SQL_SEL1504 sel1504 = CombineEvents.ExecuteSQL_SEL1504(paramSEL1504);
                    intKyogiNo = sel1504[0].KYOGINO;
                }
                SQL_SELa303Parameters Param = new SQL_SELa303Parameters();
                Param.TAIKAINO = TAIKAINO;
                Param.KYOGINO = intKyogiNo;
                Param.SABUNO = SABUNO;
                return PrintForResultRegistration.ExecuteSQL_SELa303(Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SQL_NETTEI(整列)
        /// <summary>
        /// 整列取得
        /// </summary>
        /// <param name="RoundList">整列格納</param>
        protected bool SQL_NETTEI(out List<string> RoundList)
        {
            try
            {
                // Queries SELa304 by meeting, event and sub number, and CommonSQL.NetteiList turns
                // the first table into the lines. The header methods ignore the returned bool and
                // use only the list.
                SQL_SELa304Parameters Param = new SQL_SELa304Parameters();
                Param.TAIKAINO = this.ValueTAIKAINO;
                Param.KYOGINO = this.ValueKYOGINO;
                Param.SUBNO = this.ValueSubNo;
                SQL_SELa304 clsSQlSELa304 = PrintForResultRegistration.ExecuteSQL_SELa304(Param);



                CommonSQL cSQL = new CommonSQL();
                return cSQL.NetteiList(clsSQlSELa304.ResultSet.Tables[0], out RoundList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SQL_LAP
        /// <summary>
        /// ラップ取得
        /// </summary>
        /// <param name="LapMei">ラップ名称</param>
        protected void SQL_Lap(out string LapMei, out string Lapkana, out string Bikou, out int ID)
        {
            try
            {
                // The whole lap view is loaded, then filtered by LAPNO. Because the view is sorted
                // by ID, the first match has the lowest ID. With no match, the text outputs are
                // empty and ID is int.MinValue.
                DataView dv = this.SQL_Lap();
                dv.RowFilter = "LAPNO = " + this.ValueLapNo;
                if (0 < dv.Count)
                {
                    DataRow dr = dv[0].Row;
                    LapMei = MyParse.TO_Char(dr["LAPMEI"]);
                    Lapkana = MyParse.TO_Char(dr["LAPKANA"]);
                    Bikou = MyParse.TO_Char(dr["BIKOU"]);
                    ID = MyParse.TO_Int(dr["ID"]);
                }
                else
                {
                    LapMei = string.Empty;
                    Lapkana = string.Empty;
                    Bikou = string.Empty;
                    ID = int.MinValue;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ラップデータビュー取得
        /// </summary>
        /// <returns>ラップデータ</returns>
        protected DataView SQL_Lap()
        {
            try
            {
                SQL_SELa306Parameters param = new SQL_SELa306Parameters();
                param.TAIKAINO = ValueTAIKAINO;
                param.KYOGINO = ValueKYOGINO;
                SQL_SELa306 a306rs = PrintForResultRegistration.ExecuteSQL_SELa306(param);
                // Queried by meeting and event only. Sorting by ID fixes which row the filtering
                // overload picks first.
                return new DataView(a306rs.ResultSet.Tables[0]) { Sort = "ID" };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region CheckNMFLG NMチェック用必要データ作成
        /// <summary>
        /// NMチェック用必要データ作成
        /// </summary>
        /// <param name="MainRow">チェック対象</param>
        /// <param name="SigiView">着差・記録データ</param>
        /// <param name="Lane">レーン</param>
        /// <returns>NM判定結果</returns>
        protected bool CheckNMFLG(DataRow MainRow, DataView SigiView, int Lane)
        {
            try
            {
                //該当レーンの着差・記録を探す
                DataTable incomingmessageDT = SigiView.ToTable();
                // ToTable copies only the rows the incoming view currently shows, and the copy is
                // then filtered to the lane. With no rows for the lane, the method returns false
                // before running any query.
                DataView incomingmessageDV = new DataView(incomingmessageDT);
                incomingmessageDV.RowFilter = string.Format("LANE = {0}", Lane);

                if (incomingmessageDV.Count <= 0) return false;

                SQL_SELa30aParameters param = new SQL_SELa30aParameters();
                param.TAIKAINO = ValueTAIKAINO;
                param.KYOGINO = ValueKYOGINO;
                SQL_SELa30a a30ars = PrintForResultRegistration.ExecuteSQL_SELa30a(param);

                // The event kind from SELa30a wins when it has rows. Otherwise the value stored by
                // an earlier SQL_Kyogimei call is used.
                int intSyumokuKbn = this.mSyumokuKbn;

                if (0 < a30ars.Items.Length)
                {
                    intSyumokuKbn = a30ars[0].SYUMOKUKUBUN;
                }

                // One row is built per entry for the lane. KIROKU repeats MainRow's record in
                // every row, and KYOGIFLG always holds the "Incomplete" code.
                DataTable dtNMTable = new DataTable();
                dtNMTable.Columns.Add("KIROKU", typeof(decimal));
                dtNMTable.Columns.Add("SIGINO", typeof(int));
                dtNMTable.Columns.Add("KYOGIFLG", typeof(int));
                dtNMTable.Columns.Add("SIGIKIROKU", typeof(decimal));
                dtNMTable.Columns.Add("TOP8", typeof(string));

                DataRow NMRow;
                decimal decKIROKU;
                int intSIGINO;
                DataRowView RecordSigiMEISAIViewRow;
                EventState enumEventState = new EventState();
                int intKyogiFlg = enumEventState.GetCode("Incomplete");
                for (int i2 = 0; i2 < incomingmessageDV.Count; i2++)
                {
                    NMRow = dtNMTable.NewRow();

                    decKIROKU = MyParse.TO_Decimal(MainRow["KIROKU"]);
                    // A parsed value equal to decimal.MinValue is not stored, which leaves that
                    // column DBNull. SIGINO and SIGIKIROKU are handled the same way below.
                    if (decKIROKU > decimal.MinValue)
                    {
                        NMRow["KIROKU"] = decKIROKU;
                    }
                    RecordSigiMEISAIViewRow = incomingmessageDV[i2];
                    intSIGINO = MyParse.TO_Int(RecordSigiMEISAIViewRow["SIGINO"]);
                    if (intSIGINO > int.MinValue)
                    {
                        NMRow["SIGINO"] = intSIGINO;
                    }
                    NMRow["KYOGIFLG"] = intKyogiFlg;
                    decKIROKU = MyParse.TO_Decimal(RecordSigiMEISAIViewRow["SIGIKIROKU"]);
                    if (decKIROKU > decimal.MinValue)
                    {
                        NMRow["SIGIKIROKU"] = decKIROKU;
                    }
                    //準準決勝専用
                    if (MainRow.Table.Columns.Contains("TOP8SIGIJUN3"))
                    {
                        // Filled only when MainRow's table has TOP8SIGIJUN3. "Top8" resolves to
                        // the TOP8 column because DataRow name lookup is case-insensitive when
                        // there is no exact-case match.
                        NMRow["Top8"] = MyParse.TO_Char(MainRow["TOP8SIGIJUN3"]);
                    }
                    dtNMTable.Rows.Add(NMRow);
                }

                // The verdict comes from XmlCov.NMChk, given the built table, the current round
                // number and the chosen event kind.
                return XmlCov.NMChk(dtNMTable, this.ValueRoundNO, intSyumokuKbn); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 整列行と組行を出力(整列が空白であるなら組行を非表示として処理する)
        /// <summary>
        /// 整列行を出力
        /// </summary>
        /// <param name="RoundMei">整列名</param>
        /// <param name="Row">行位置</param>
        /// <param name="Col">列位置</param>
        protected void OutputRound(string RoundMei, int Row, int Col, ExcelExClass ExcelFile)
        {
            try
            {
                // Writes the name in 12-point bold, left-aligned, and gives the row a height of
                // 15.
                ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
                WriteFormat.SetFontSize = 12;
                WriteFormat.SetFontBold = true;
                WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                ExcelFile.Write2(Row, Col, RoundMei, WriteFormat);
                ExcelFile.SetRowHeight(Row, 1, 15, WriteFormat);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 組行を出力する
        /// </summary>
        /// <param name="KumiNo">組</param>
        /// <param name="Row">行位置</param>
        /// <param name="Col">列位置</param>
        protected bool OutputKumi(int KumiNo, int Row, int Col, ExcelExClass ExcelFile)
        {
            try
            {
                // XmlCov.RoundKumiCnt for the current round decides the result. True writes "<n>組"
                // in bold and returns true. False writes nothing but still sets the row height to
                // 15 with a plain 11-point format, and the return value tells the caller whether
                // the row holds a label.
                ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
                WriteFormat.SetFontSize = 11;

                //組数をもとに、組行を出力するか判定する
                if (this.XmlCov.RoundKumiCnt(ValueRoundNO))
                {
                    WriteFormat.SetFontBold = true;
                    WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                    ExcelFile.Write2(Row, Col, MyParse.TO_Char(KumiNo) + "組", WriteFormat);

                    ExcelFile.SetRowHeight(Row, 1, 15, WriteFormat);
                    return true;
                }
                
                ExcelFile.SetRowHeight(Row, 1, 15, WriteFormat);
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
    #endregion
}
