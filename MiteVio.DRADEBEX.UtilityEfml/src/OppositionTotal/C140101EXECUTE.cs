/*
 * Produces a points table in an Excel template from ValueDataSet. Table 0 holds one row per entry,
 * and table 1 holds TOKUTEN per SYOZOKUNO and KYOGINO. Execute gets a starting row from
 * OppositionTotalTitle and then calls OutputMainList, which writes the stamped title, calls
 * OutputHeader and KyogiList for the fixed columns 1–6 and one column per distinct KYOGINO, and
 * fills the rows. KyogiList leaves shared state the rest depends on: m_htbKyogiInf maps each
 * KYOGINO to its column, and m_intRightEndColIndex holds the last column, which Execute uses
 * afterwards for the print area and the repeated heading.
 */
using System;
using System.Collections;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.OppositionTotal
{
    internal class C140101EXECUTE:BaseInfo
    {
        protected IniConvert IniCov;       // IniControl.ini読込クラス生成

        /// <summary>
        /// Maps KYOGINO to its Excel column, filled by KyogiList from column 7. Entries are only
        /// added, and Hashtable.Add throws on a key already present, so KyogiList can run only once
        /// per instance.
        /// </summary>
        private Hashtable m_htbKyogiInf = new Hashtable();

        private int m_intMainRowCount;      // 明細行数
        private int m_intKyogiRowCount;     // もよう物行数
        /// <summary>
        /// Set by KyogiList to 6 plus the number of distinct KYOGINO/KYOGIMEI pairs. Execute reads
        /// it only after OutputMainList has run.
        /// </summary>
        private int m_intRightEndColIndex;

        protected TaikaiSyosaiText mTaikaiBox;
        /// <summary>
        /// Position and size passed to AddCommentBox, plus AfterRow, the row OppositionTotalTitle
        /// returns when the box is shown.
        /// </summary>
        protected struct TaikaiSyosaiText
        {
            public Single PosY;
            public Single PosX;
            public Int32 Width;
            public Int32 Height;
            public Int32 AfterRow;
        }

        #region 出力処理（主処理）
        /// <summary>
        /// 出力処理（主処理）
        /// </summary>
        /// <remarks></remarks>
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose it if any later step fails.
            ExcelExClass objExcelFile = null;

            try
            {
                // 帳票印刷クラスを作成する
                objExcelFile = new ExcelExClass(ValueOutputFlg, this.GetTempletePath(@"\OppositionTotal\140101リザルトリスト(対抗戦所属).xls"), GetOutPath(@"\OppositionTotal\140101リザルトリスト(対抗戦所属).xls"));

                // 帳票を開く
                objExcelFile.Open();
                objExcelFile.SheetsSelect(1);

                //★★共通項目編集★★

                //明細見出し
                int intRow = this.OppositionTotalTitle(objExcelFile);
                // The table begins two rows below the title area. intRow goes to OutputMainList by
                // value, so the print area and heading calls below use this row, not the header
                // row OutputMainList advances to. For example, with the box shown this is 9 + 2 =
                // 11; OutputMainList puts the header at 13 and the details from 14.
                intRow = intRow + 2;

                int intExcelMaxRow;
                intExcelMaxRow = this.OutputMainList(intRow, objExcelFile);

                // Row heights are fitted once, after every cell has been written.
                objExcelFile.AutoFitRow();

                //target printing area
                objExcelFile.SetPrintArea(1, intRow, intRow + 1, 1, intExcelMaxRow, m_intRightEndColIndex);

                // Setting the common upper part
                objExcelFile.SetColumnsPageNo(intRow, m_intRightEndColIndex);

                //帳票終了処理
                objExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, int.MinValue, int.MinValue, int.MinValue, int.MinValue, ValueTaikousenNo);
                // Only the failure path calls Dispose here; on success the reference is dropped
                // after EndJob.
                objExcelFile = null;
            }
            catch (Exception Exc)
            {
                if (objExcelFile != null) objExcelFile.Dispose();
                objExcelFile = null;

                //呼び出し元へエラーを投げる
                throw Exc;
            }
        }
        #endregion

        #region 記録一覧明細出力

        /// <summary>
        /// 記録一覧明細出力
        /// </summary> 
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns>Excel行位置</returns>
        /// <remarks></remarks>
        private int OutputMainList(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            //明細データ設定
            RecordingUnits MY_RECORDING = new RecordingUnits();

            // Table 0 supplies JYUNI, SYOZOKUMEI, SYOZOKUKANA, SYOZOKUTIMEI, TOKUTEN, BONUS,
            // SANKATOKUTEN and SYOZOKUNO. Table 1 supplies KYOGINO, KYOGIMEI and TOKUTEN for each
            // SYOZOKUNO.
            DataView dtvMeisai = new DataView(this.ValueDataSet.Tables[0]);
            DataView dtvKyogiInf = new DataView(this.ValueDataSet.Tables[1]);
            int intMeisaiRow;
            int intMeisaiCol;
            int i;

            //種目表彰物始め
            string strSyuMei = dtvMeisai.Count > 0 ? MyParse.TO_Char(dtvMeisai[0]["SYUKEIMEI"]) : string.Empty;
            // Row 0 is read only when the detail table has rows, so an empty list still prints.
            exlParamExcelFile.Write(1, 1, this.PrintStamp(strSyuMei), 12, true);

            //明細行数
            this.m_intMainRowCount = dtvMeisai.Count;

            // The header sits two rows below the incoming row. OutputHeader writes it without
            // moving the row, and the increment after it gives the first detail row.
            intParamExcelRowIndex = intParamExcelRowIndex + 2;

            //=================================================================
            OutputHeader(ref intParamExcelRowIndex, dtvKyogiInf, exlParamExcelFile);
            intParamExcelRowIndex++;
            //=================================================================

            if (this.m_intMainRowCount > 0)
            {
                bool blnBonus = false;
                bool blnSankatokuten = false;

                int intDataRow = 0;
                //======Where句で絞り込みできない
                foreach (DataRowView drvRow in dtvMeisai)
                {
                    if (0 < MyParse.TO_Int(drvRow["BONUS"]))
                    {
                        blnBonus = true;
                    }
                    if (0 < MyParse.TO_Int(drvRow["SANKATOKUTEN"]))
                    {
                        blnSankatokuten = true;
                    }
                    //======NULLが出た場合はその行が末尾なのでLoopを抜ける
                    if (string.IsNullOrEmpty(MyParse.TO_Char(drvRow["TOKUTEN"])) == true)
                    {
                        break;
                    }
                    intDataRow++;
                }
                // Columns 5 and 6 are set to zero width when no scanned row has a positive value
                // for them, which hides them without shifting the KYOGINO columns.
                if (blnBonus == false)
                {
                    exlParamExcelFile.ColumnWidthChange(5, 0);
                }
                if (blnSankatokuten == false)
                {
                    exlParamExcelFile.ColumnWidthChange(6, 0);
                }

                // One border call covers the whole detail block. For example, a first row of 14
                // with 5 counted rows borders rows 14–18 across columns 1 to
                // m_intRightEndColIndex.
                exlParamExcelFile.Line(intParamExcelRowIndex,
                                       1,
                                       intParamExcelRowIndex + intDataRow - 1,
                                       m_intRightEndColIndex,
                                       MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition.All);

                for (intMeisaiRow = 0; intMeisaiRow < intDataRow; intMeisaiRow++)
                {
                    exlParamExcelFile.Write(intParamExcelRowIndex, 1, MyParse.TO_Char(dtvMeisai[intMeisaiRow]["JYUNI"]));

                    string strSyozokuMei = MyParse.TO_Char(dtvMeisai[intMeisaiRow]["SYOZOKUMEI"]);

                    // With kana printing on, a non-empty SYOZOKUKANA is appended in parentheses,
                    // and column 2 is widened to 26 on every row.
                    if (IsPrintSyozokuKana() == true)
                    {
                        string strSyozokuKana = MyParse.TO_Char(dtvMeisai[intMeisaiRow]["SYOZOKUKANA"]);
                        if (strSyozokuKana.Equals(string.Empty) == false)
                        {
                            strSyozokuMei = string.Format("{0}({1})", strSyozokuMei, strSyozokuKana);
                        }

                        // 26文字印刷できるように調整
                        exlParamExcelFile.ColumnWidthChange(2, 26.0);
                    }
                    exlParamExcelFile.Write(intParamExcelRowIndex, 2, strSyozokuMei);
                    exlParamExcelFile.Write(intParamExcelRowIndex, 3, MyParse.TO_Char(dtvMeisai[intMeisaiRow]["SYOZOKUTIMEI"]));
                    exlParamExcelFile.Write(intParamExcelRowIndex, 4, MyParse.TO_Char(dtvMeisai[intMeisaiRow].Row["TOKUTEN"]));
                    exlParamExcelFile.Write(intParamExcelRowIndex, 5, MyParse.TO_Char(dtvMeisai[intMeisaiRow].Row["BONUS"]));
                    exlParamExcelFile.Write(intParamExcelRowIndex, 6, MyParse.TO_Char(dtvMeisai[intMeisaiRow].Row["SANKATOKUTEN"]));

                    intMeisaiCol = 0;

                    // The filter limits table 1 to this row's SYOZOKUNO, so any KYOGINO with no
                    // row for it stays blank.
                    dtvKyogiInf.RowFilter = null;
                    dtvKyogiInf.RowFilter = "SYOZOKUNO = " + MyParse.TO_Char(dtvMeisai[intMeisaiRow]["SYOZOKUNO"]);

                    //全種目データを検索して転記
                    for (i = 0; i < dtvKyogiInf.Count; i++)
                    {
                        // The lookup finds every key, because KyogiList registered each KYOGINO of
                        // table 1 while the view was still unfiltered. Empty TOKUTEN values are
                        // skipped, so those cells stay blank.
                        intMeisaiCol = (int)this.m_htbKyogiInf[dtvKyogiInf[i].Row["KYOGINO"]];
                        string point = MyParse.TO_Char(dtvKyogiInf[i].Row["TOKUTEN"]);
                        if (string.IsNullOrEmpty(point) == false)
                        {
                            exlParamExcelFile.Write(intParamExcelRowIndex, intMeisaiCol, point);
                        }
                    }
                    intParamExcelRowIndex++;
                }
            }
            // One past the last printed row. With no detail rows this is the row after the header.
            return intParamExcelRowIndex;
        }

        #endregion

        private void OutputHeader(ref int intParamExcelRowIndex, DataView dtvParamKyougiInf, ExcelExClass exlParamExcelFile)
        {
            IniCov = new IniConvert();

            ExcelWriteFormat objMidashi1Format = new ExcelWriteFormat();
            ExcelWriteFormat objMidashi2Format = new ExcelWriteFormat();

            // 横位置指定用
            objMidashi1Format.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            objMidashi1Format.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

            // 横位置指定用
            objMidashi2Format.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            objMidashi2Format.SetTateIchi = Excel.XlVAlign.xlVAlignTop;
            objMidashi2Format.MojiHoukou = false;

            //２行目見出し
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", objMidashi1Format);

            //所属
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "所属", objMidashi1Format);

            //都道府県
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "所属地", objMidashi1Format);

            //得点
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "総合得点", objMidashi2Format);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "ボーナス得点", objMidashi2Format);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "参加得点", objMidashi2Format);

            // KyogiList writes the KYOGIMEI headings from column 7 on this same row and sets
            // m_intRightEndColIndex, which the border below needs, so it must run first.
            this.KyogiList(intParamExcelRowIndex, dtvParamKyougiInf, exlParamExcelFile);

            //見出し罫線
            exlParamExcelFile.Line(intParamExcelRowIndex,
                                   1,
                                   intParamExcelRowIndex,
                                   m_intRightEndColIndex,
                                   MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition.All);
        }

        #region human start

        // 共通ヘッダー印刷
        protected int OppositionTotalTitle(ExcelExClass exlParamExcelFile)
        {
            IniCov = new IniConvert();

            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELaa01Parameters objSQL_SELaa01Parameters = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELaa01Parameters();

            //見出しを何行目から開始するか？変数
            int intHeaderStart = 2;

            //帳票印刷日時の印字
            if (IniCov.Visible_PrintTime)
            {
                exlParamExcelFile.PageRightFooder();
            }

            // 引数
            objSQL_SELaa01Parameters.TAIKAINO = this.ValueTAIKAINO;

            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELaa01 objSQL_SELaa01 = CoreGadgets.DataAccess.PrintForOppositionTotal.ExecuteSQL_SELaa01(objSQL_SELaa01Parameters);

            // 大会情報取得エラー
            if (objSQL_SELaa01.Items.GetLength(0) <= 0)
            {
                // An empty Items result raises an exception whose Source names this method.
                throw new Exception("大会情報の取得に失敗しました。" + "\n" + "大会NO:" + this.ValueTAIKAINO)
                { Source = "MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140101EXECUTE.OppositionTotalTitle(ExcelExClass ExcelFile)" };
            }

            //大会詳細表示フラグの読込と出力
            if (IniCov.Visible_TaikaiSyosai)
            {
                try
                {
                    // Any failed conversion switches all four values to the fallback below.
                    // AfterRow is 9 either way.
                    mTaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                    mTaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                    mTaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                    mTaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);
                    mTaikaiBox.AfterRow = 9;
                }
                catch
                {
                    mTaikaiBox.PosX = 60.0f;
                    mTaikaiBox.PosY = 15.0f;
                    mTaikaiBox.Width = 392;
                    mTaikaiBox.Height = 100;
                    mTaikaiBox.AfterRow = 9;
                }
                // The box text comes from the first item's SYOSAI, passed through
                // GetOriginalSyousai, in font size 9.
                exlParamExcelFile.AddCommentBox(GetOriginalSyousai(objSQL_SELaa01.Items[0].SYOSAI), mTaikaiBox.PosX, mTaikaiBox.PosY, mTaikaiBox.Width, mTaikaiBox.Height, "ＭＳ 明朝", 9);
                intHeaderStart = mTaikaiBox.AfterRow;
            }
            // Returns 2 without the box or 9 with it; Execute adds two more.
            return intHeaderStart;
        }
        #endregion

        protected void KyogiList(int intParamExcelRowIndex, DataView dtvParamKyougiInf, ExcelExClass exlParamExcelFile)
        {
            string[] arrFieldNames = { "KYOGINO", "KYOGIMEI" };
            // ToTable(true, ...) keeps distinct KYOGINO/KYOGIMEI pairs, so each pair gets one
            // column. A KYOGINO paired with two different KYOGIMEI values would give two rows and
            // make the Add below throw.
            DataTable dtbKyogi = dtvParamKyougiInf.ToTable(true, arrFieldNames);
            DataView dtvCopyOfKyogi = new DataView(dtbKyogi);
            ExcelWriteFormat objExcelWriteFormat = new ExcelWriteFormat();

            try
            {
                this.m_intKyogiRowCount = dtvCopyOfKyogi.Count;

                // 横位置指定用
                objExcelWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                objExcelWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignTop;
                objExcelWriteFormat.MojiHoukou = false;

                // Columns start at 7, after the six fixed ones. For example, three pairs take
                // columns 7, 8 and 9 and leave m_intRightEndColIndex at 9.
                int intMeisaiCol = 6; //対象列を初期化　得点


                for (int i = 0; i < m_intKyogiRowCount; i++)
                {
                    intMeisaiCol++;
                    m_htbKyogiInf.Add(dtvCopyOfKyogi[i]["KYOGINO"], intMeisaiCol);
                }

                // This loop repeats the same numbering to write the KYOGIMEI headings, so heading
                // positions match the columns stored in m_htbKyogiInf.
                this.m_intRightEndColIndex = 6;
                for (int i = 0; i < m_intKyogiRowCount; i++)
                {
                    this.m_intRightEndColIndex++;
                    exlParamExcelFile.Write2(intParamExcelRowIndex, m_intRightEndColIndex, MyParse.TO_Char(dtvCopyOfKyogi[i]["KYOGIMEI"]), objExcelWriteFormat);
                }
            }
            finally
            {
                // The distinct table and its view are disposed even if a write fails.
                dtbKyogi.Dispose();
                dtvCopyOfKyogi.Dispose();
                objExcelWriteFormat = null;
            }
        }

        protected Boolean IsPrintSyozokuKana()
        {
            // True only when PrintSyozokuKana equals "1".
            bool isPrint = false;

            if (PrivateProFile.PrintSyozokuKana.Equals("1"))
            {
                isPrint = true;
            }
            return isPrint;
        }
    }
}
