/*
 * Builds the affiliation result-list workbook from ValueDataSet. Execute opens a copy of the
 * template and writes the title block, the header and one row per affiliation, then sets the print
 * area and passes the file to EndJob. Table 0 has one row per affiliation with rank, name, total,
 * bonus and participation score. Table 1 has per-competition scores keyed by SYOZOKUNO and
 * KYOGINO. Columns 1 to 5 are fixed, and each distinct competition takes one column from 6 on,
 * recorded in KyogiHash, with the last column kept in RightEndCol. Data rows, borders and the
 * print area all depend on the header step having filled these.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using QueryEvaluators = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.OppositionTotal
{
    /// <summary>
    /// 
    /// </summary>
    /// <remarks></remarks>
    internal class C140103EXECUTE : BaseInfo
    {
        /// <summary>
        /// Recreated from the ini settings by the title and header steps. Its flags decide the
        /// print-time footer and the detail box.
        /// </summary>
        protected Common.IniConvert IniCov;
        //Excel行最大数
        private int MainMaxRow;
        /// <summary>
        /// Number of distinct competitions found by KyogiList, which is also how many columns
        /// follow column 5.
        /// </summary>
        private int KyogiMaxRow;
        /// <summary>
        /// 合計データ出力終了列
        /// </summary>
        private int RightEndCol;
        /// <summary>
        /// 大会詳細コメント设定情報
        /// </summary>
        protected TaikaiSyosaiText mTaikaiBox;

        /// <summary>
        /// 競技Noのキー、出力位置の列Noを格納する
        /// </summary>
        private System.Collections.Hashtable KyogiHash = new System.Collections.Hashtable();

        /// <summary>
        /// 大会詳細设定情報
        /// </summary>
        protected struct TaikaiSyosaiText
        {
            /// <summary>
            /// Position and size come from the private profile settings in OppositionTotalTitle,
            /// with fixed fallbacks if any value fails to convert.
            /// </summary>
            public float PosY;
            public float PosX;
            public int Width;
            public int Height;
            /// <summary>
            /// Row that the title block reports as its last row when the detail box is printed. It
            /// is set to 9 whether or not the profile values parse.
            /// </summary>
            public int AfterRow;
        }

        /// <summary>
        /// excel出力処理
        /// </summary>
        internal void Execute()
        {
            Common.Xls.ExcelExClass XlsDataFile = null;

            try
            {
                XlsDataFile = new Common.Xls.ExcelExClass(ValueOutputFlg, GetTempletePath("\\OppositionTotal\\140103リザルトリスト(対抗戦個人所属地).xls"),
                                                            GetOutPath("\\OppositionTotal\\140103リザルトリスト(対抗戦個人所属地).xls"));
                XlsDataFile.Open();
                // All output goes to the first sheet of the template.
                XlsDataFile.SheetsSelect(1);
                //タイトル部Excel出力
                int TitleSaigyoRow = OppositionTotalTitle(XlsDataFile);
                // Leaves two rows after the title. With no detail box the title ends at row 2, so
                // this gives 4. OppositionTotalMainList adds 2 more, putting the header at row 6
                // and data from row 7. With the box the sequence is 9, 11, 13, 14.
                TitleSaigyoRow = TitleSaigyoRow + 2;
                //本体部Excel出力
                int MainSaigyoRow = OppositionTotalMainList(TitleSaigyoRow, XlsDataFile);

                XlsDataFile.AutoFitRow();

                //印刷範囲
                XlsDataFile.SetPrintArea(1, TitleSaigyoRow, TitleSaigyoRow + 1, 1, MainSaigyoRow, RightEndCol);
                XlsDataFile.SetColumnsPageNo(TitleSaigyoRow, RightEndCol);

                XlsDataFile.EndJob(ValueCyohyoID, ValueTAIKAINO
                    , int.MinValue, int.MinValue, int.MinValue, int.MinValue
                    , ValueTaikousenNo);                

                XlsDataFile = null;
            }
            catch (Exception e)
            {
                // On failure the workbook object is disposed here before the exception is rethrown
                // to the caller.
                if (XlsDataFile != null) XlsDataFile.Dispose();
                XlsDataFile = null;
                throw e;

             }
        }

        /// <summary>
        /// 成績一覧Excel出力
        /// </summary>
        /// <param name="ExcelRow">行位置</param>
        /// <param name="ExcelFile">Excelオブジェクト</param>
        /// <returns>最終行位置</returns>
        /// <remarks></remarks>
        protected int OppositionTotalMainList(int ExcelRow, ExcelExClass ExcelFile)
        {
            DataView TargetData;
            DataView TargetData2;
            string SetText;
            int i;
            bool BonusOK, SankaOk;
            int RecCount;
            int k,m;
            int EndRow;

            try
            {
                Common.Xml.RecordingUnits XmlData = new Common.Xml.RecordingUnits();
                TargetData = new DataView(ValueDataSet.Tables[0]);
                TargetData2 = new DataView(ValueDataSet.Tables[1]);

                // 521006 追加ここから
                string Syukeimei = TargetData.Count > 0 ? MyParse.TO_Char(TargetData[0]["SYUKEIMEI"]) : string.Empty;
                // Syukeimei above is empty when table 0 has no rows. The stamp built from it goes
                // to cell A1, left-aligned, bold, 12 point.
                ExcelWriteFormat xlwFormatTitle = new ExcelWriteFormat();
                xlwFormatTitle.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                xlwFormatTitle.SetFontBold = true;
                xlwFormatTitle.SetFontSize = 12;
                ExcelFile.Write2(1, 1, PrintStamp(Syukeimei), xlwFormatTitle);


                // 521006 追加ここまで


                //最終行位置を退避
                MainMaxRow = TargetData.Count;

                //明細部
                ExcelRow = ExcelRow + 2;
                //ボディ出力用処理
                ExcelEditListHeader(ref ExcelRow, TargetData2, ExcelFile);
                // 31131014 add start
                ExcelRow = ExcelRow + 1;
                // 31131014 add end
                

                if (MainMaxRow > 0)
                {
                    // 投名(ボーナス)
                    BonusOK = false;
                    SankaOk=false;
                    // 521006 変更
                    // ボーナス、参加得点列を出力するか調べてる部分
                    for (i = 0,RecCount=0; i < TargetData.Count; i++)
                    {
                        // The bonus and participation flags are tested before the TOKUTEN check,
                        // so the row that ends the count still counts toward them.
                        if (0 < MyParse.TO_Int(TargetData[i]["BONUS"])) BonusOK = true;
                        if (0 < MyParse.TO_Int(TargetData[i]["SANKATOKUTEN"])) SankaOk=true;

                        // RecCount counts the rows before the first empty TOKUTEN, because the
                        // break on this line skips the increment. For TOKUTEN 10, 8, empty, 5,
                        // RecCount is 2 and the row with 5 is never printed.
                        if (string.IsNullOrEmpty(MyParse.TO_Char(TargetData[i]["TOKUTEN"]))) break; RecCount = RecCount + 1;

                    }

                    // A column stays visible only if at least one scanned row has a positive
                    // value. Otherwise its width is set to 0.
                    if (!BonusOK) ExcelFile.ColumnWidthChange(4, 0);
                    if (!SankaOk) ExcelFile.ColumnWidthChange(5, 0);

                    // 20150423 添加 //
                    EndRow = ExcelRow + RecCount - 1;
                    // EndRow above is the last data row. Data starting at row 7 with RecCount 3
                    // gives 9, so borders cover rows 7 to 9 across columns 1 to RightEndCol. With
                    // RecCount 0, EndRow is the header row.
                    ExcelFile.Line(ExcelRow, 1, EndRow, RightEndCol, ExcelExClass.MyLinePosition.All);
                    // 20150423 添加 //

                    // リポジトリの並び順にセット
                    for (i = 0; i < RecCount; i++)
                    {
                        //  id FILTERかけて代入するように変更
                        ExcelFile.Write(ExcelRow, 1, MyParse.TO_Char(TargetData[i]["JYUNI"]));
                        // Rows are written in table 0 order, one per Excel row, matching the five
                        // fixed header captions.
                        ExcelFile.Write(ExcelRow, 2, MyParse.TO_Char(TargetData[i]["SYOZOKUTIMEI"]));
                        ExcelFile.Write(ExcelRow, 3, MyParse.TO_Char(TargetData[i].Row["TOKUTEN"]));
                        ExcelFile.Write(ExcelRow, 4, MyParse.TO_Char(TargetData[i].Row["BONUS"]));
                        ExcelFile.Write(ExcelRow, 5, MyParse.TO_Char(TargetData[i].Row["SANKATOKUTEN"]));
                        m = 0;
                        // Clearing first resets the view. The new filter keeps only the table 1
                        // rows whose SYOZOKUNO matches this affiliation, with the number
                        // concatenated as text into the filter expression.
                        TargetData2.RowFilter = null;
                        TargetData2.RowFilter = "SYOZOKUNO = " + MyParse.TO_Char(TargetData[i]["SYOZOKUNO"]);

                        for (k = 0; k < TargetData2.Count; k++)
                        {
                            // Every KYOGINO in table 1 has a column, because KyogiHash was built
                            // from the unfiltered table 1 view during the header step. The cast
                            // unboxes the stored column number.
                            m = (int)KyogiHash[TargetData2[k].Row["KYOGINO"]];
                            SetText = MyParse.TO_Char(TargetData2[k].Row["TOKUTEN"]);
                            // An empty score leaves the cell blank.
                            if (!string.IsNullOrEmpty(SetText)) ExcelFile.Write(ExcelRow, m, SetText);
                         }

                        ExcelRow = ExcelRow + 1;
                    }
                }
                // Returns the row just past the last data row, or the row after the header when
                // nothing was written.
                return ExcelRow;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// タイトル部Excel出力
        /// </summary>
        /// <param name="ExcelRow">行位置</param>
        /// <param name="KyogiView">データビュー</param>
        /// <param name="ExcelFile">Excelオブジェクト</param>
        /// <remarks></remarks>
        private void ExcelEditListHeader(ref int ExcelRow, DataView KyogiView, ExcelExClass ExcelFile)
        {
            // Writes the header row at ExcelRow: five fixed captions, then one caption per
            // competition from KyogiList, then borders across the row up to RightEndCol. ExcelRow
            // is not moved here; the caller steps past the header.
            try
            {
                IniCov = new Common.IniConvert();

                // Left and bottom alignment for the rank and name captions. The three score
                // captions use Place.
                ExcelWriteFormat JyunI = new ExcelWriteFormat();
                JyunI.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;     //横位置 左寄せ
                JyunI.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;   //縦位置 下端詰め

                ExcelWriteFormat Place = new ExcelWriteFormat();
                Place.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;   //横位置 中央揃え
                Place.SetTateIchi = Excel.XlVAlign.xlVAlignTop;      //縦位置 上端詰め
                Place.MojiHoukou = false;                            //文字方向 縦書き

                //出力していく
                ExcelFile.Write2(ExcelRow, 1, "順位", JyunI);
                ExcelFile.Write2(ExcelRow, 2, "個人所属地", JyunI);
                ExcelFile.Write2(ExcelRow, 3, "総合得点", Place);      //文字方向  縦書きのため
                ExcelFile.Write2(ExcelRow, 4, "ボーナス得点", Place);      //文字方向  縦書きのため
                ExcelFile.Write2(ExcelRow, 5, "参加得点", Place);      //文字方向  縦書きのため

                //競技名出力位置調整
                KyogiList(ExcelRow, KyogiView, ExcelFile);

                // Runs after KyogiList, so RightEndCol already includes the competition columns.
                ExcelFile.Line(ExcelRow, 1, ExcelRow, RightEndCol, ExcelExClass.MyLinePosition.All);
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// 成績一覧タイトル部Excel出力
        /// </summary>
        /// <param name="ExcelFile">Excelオブジェクト</param>
        /// <returns>タイトル部の最終行位置</returns>
        /// <remarks></remarks>
        protected int OppositionTotalTitle(ExcelExClass ExcelFile)
        {
            // Returns the last row used by the title block: 2 by default, or AfterRow (9) when the
            // tournament detail box is printed.
            try
            {
                IniCov = new Common.IniConvert();

                int SaigyoRow = 2;
                // Adds the print-time footer only when it is enabled in the ini settings.
                if (IniCov.Visible_PrintTime)
                    ExcelFile.PageRightFooder();

                //大会情報を読み込む
                QueryEvaluators.SQL_SELaa01 Laa01 = PrintForOppositionTotal.ExecuteSQL_SELaa01(new QueryEvaluators.SQL_SELaa01Parameters() { TAIKAINO = ValueTAIKAINO });
                // An empty result for ValueTAIKAINO stops the whole report with an exception that
                // names the tournament number.
                if (Laa01.Items.GetLength(0) <= 0)
                    throw new Exception("大会情報の取得に失敗しました。\n" + "大会NO:" + ValueTAIKAINO) { Source = "MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140103EXECUTE.OppositionTotalTitle(ExcelExClass ExcelFile)" };

                // 大会詳細
                //-------------------------------
                // 初期化 詳細印刷位置初期化
                if (IniCov.Visible_TaikaiSyosai)
                {
                    

                    // Any conversion error from the profile values replaces all five fields with
                    // the fixed defaults below, so no half-filled box is drawn.
                    try
                    {
                        mTaikaiBox.PosX = Convert.ToSingle(Utility.PrivateProFile.PrintHeaderPosX);
                        mTaikaiBox.PosY = Convert.ToSingle(Utility.PrivateProFile.PrintHeaderPosY);
                        mTaikaiBox.Width = Convert.ToInt32(Utility.PrivateProFile.PrintHeaderWidth);
                        mTaikaiBox.Height = Convert.ToInt32(Utility.PrivateProFile.PrintHeaderHeight);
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

                    // The text is the SYOSAI of the first tournament row, passed through
                    // GetOriginalSyousai, drawn in 9-point MS Mincho at the box coordinates.
                    ExcelFile.AddCommentBox(GetOriginalSyousai(Laa01.Items[0].SYOSAI), mTaikaiBox.PosX, mTaikaiBox.PosY, mTaikaiBox.Width, mTaikaiBox.Height, "ＭＳ 明朝", 9);

                    SaigyoRow = mTaikaiBox.AfterRow;
                }
               



                return SaigyoRow;
            }
            catch (Exception e) { throw e; }
        }
        /// <summary>
        /// Assigns each distinct competition a column from 6 on and writes its name there. For
        /// example, three competitions get columns 6, 7 and 8 and leave RightEndCol at 8.
        /// </summary>
        protected void KyogiList(int ExcelRow, DataView KyogiView, ExcelExClass ExcelFile)
        {
            try
            {
                //2016/09/26　競技名領域を取得し直すのはNG
                
                // 競技No、競技名以外の情報を削除、重複削除
                string[] strCol = new string[2];
                strCol[0] = "KYOGINO";
                strCol[1] = "KYOGIMEI";
                // Distinct over the KYOGINO and KYOGIMEI pair, in view order. A KYOGINO listed
                // with two names gives two rows, and the second Hashtable.Add throws on the
                // duplicate key.
                DataTable dtKgm = KyogiView.ToTable(true, strCol);
                DataView dvKgm = new DataView(dtKgm);

                KyogiMaxRow = dvKgm.Count;
                int n = 5;
                //2016/09/26　出力位置の記録方法を列に変更
                for (int intI = 0; intI < KyogiMaxRow; intI++)
                {
                    n = n + 1;
                    // Keys are the KYOGINO values as read from the rows; table 1 rows look them up
                    // later by equal value.
                    KyogiHash.Add(dvKgm[intI]["KYOGINO"], n);
                    
                }

                ExcelWriteFormat Place = new ExcelWriteFormat();
                Place.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;  // 横位置 中央揃え
                Place.SetTateIchi = Excel.XlVAlign.xlVAlignTop; // 縦位置 上端詰め
                Place.MojiHoukou = false; // 文字方向 縦書き


                //競技分出力開始行位置移動
                //2016/09/26　競技名領域を取得し直すのはNG
                RightEndCol = 5;
                // This loop walks dvKgm in the same order as the one above, so the name written in
                // column n belongs to the KYOGINO mapped to n.
                for (int intI = 0; intI < KyogiMaxRow; intI++)
                {
                    RightEndCol = RightEndCol + 1;
                    ExcelFile.Write2(ExcelRow, RightEndCol, MyParse.TO_Char(dvKgm[intI]["KYOGIMEI"]), Place);

                }
                

            }
            catch (Exception e) { throw e; }
        }
    
    }
}
