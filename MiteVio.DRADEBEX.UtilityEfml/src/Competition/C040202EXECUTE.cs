/*
 * Produces the all-time record list ordered by event. It reuses C040201EXECUTE's query, stored
 * event codes, RecordingUnits field and lap output, but has its own sort order, column layout and
 * Execute. Rows are sorted by gender, type, event, competition number and ID before the record
 * name. The event name is printed only when one of those five values changes, while the record
 * name appears on every row. Compared with the name-ordered list, the event name and record name
 * swap columns.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// This Execute is a separate method that hides the base one rather than overriding it, so
    /// which Execute runs depends on the static type the caller uses.
    /// </summary>
    internal class C040202EXECUTE : C040201EXECUTE
    {

        //==================================================
        // セルI／Fインデックス
        //==================================================

        // 開始行
        private const int ExcelFirstRow = 5;

        // 個別セル
        // 競技名
        private const int ExcelColKyogimei = 1;
        // 記録名
        private const int ExcelColKirokumeiRyaku = 3;
        // 記録
        private const int ExcelColKiroku = 4;
        // 選手名
        private const int ExcelColSimei = 6;
        // 所属チーム名
        private const int ExcelColSyozokuti = 8;
        // (区)所属名
        private const int ExcelColSyozoku = 10;
        // 記録日付
        private const int ExcelColKirokuHiduke = 12;
        // 測定区分
        private const int ExcelColKeisoku = 13;
        // 歴代記録NO
        private const int ExcelColRekidaiCode = 14;
        //==================================================

        // 印字最右Col
        private const int RightEndCol = 14;

        //DataTable論理名
        // 記録名ID
        private const string Field_COMMENTNO = "COMMENTNO";
        // 記録名
        private const string Field_COMMENTMEI = "COMMENTMEI";
        // 種目名
        private const string Field_KYOGIMEI = "KYOGIMEI";
        // 記録区分
        private const string Field_KIROKUKUBUN = "KIROKUKUBUN";
        // 記録
        private const string Field_KIROKU = "KIROKU";
        // 選手氏名
        private const string Field_SENSYUMEI = "SENSYUMEI";
        // 所属チーム名
        private const string Field_KOJINSYOZOKUTIMEI = "KOJINSYOZOKUTIMEI";
        // (区)所属名
        private const string Field_SYOZOKUMEI = "SYOZOKUMEI";
        // 日付
        private const string Field_HIDUKE = "HIDUKE";
        // 測定区分
        private const string Field_SOKUTEI = "SOKUTEI";
        // 歴代記録NO
        private const string Field_REKIDAINO = "REKIDAINO";
        // 種目区分
        private const string Field_SYUMOKUKUBUN = "SYUMOKUKUBUN";


        /// <summary>
        /// 処理実行
        /// </summary>
        internal void Execute()
        {
            ExcelExClass Workbook = null;
            try
            {
                // Assigned to the inherited field because the base OutputLapRowList reads it from
                // there.
                this.RecordingUnits = new RecordingUnits();
                MeasurementDivision measurementDivision = new MeasurementDivision();

                int i;
                int RekidaiCommentCnt;//歴代記録カウント
                int RekidaiNo;//歴代記録番号
                DataRow row;
                int SyumokuKbn = int.MinValue; //種目区分

                int RekidaiCommentPrint = int.MinValue;
                int SyubetuBefore = int.MinValue;
                int before = int.MinValue;

                int KyogiNo = int.MinValue;
                // All five tracked keys start at int.MinValue, so the first row prints its event
                // name unless a parsed value is itself int.MinValue.
                int ID = int.MinValue;

                //- ここでSQL実行（歴代記録一覧・競技名順） -
                System.Data.DataView RekidaiCommentDataView = SQL_RekidaiComment();

                // Competition number and ID come before PKIROKU, so all records of one event stay
                // together and the event name is written once per group.
                RekidaiCommentDataView.Sort = @"SEIBETUNO,PSYUBETU,PSYUMOKU,KYOGINO,ID,PKIROKU,REKIDAINO";


                Workbook = new ExcelExClass(this.ValueOutputFlg, GetTempletePath(@"\Competition\040202歴代記録一覧(競技名順).xls"), GetOutPath(@"\Competition\040202歴代記録一覧(競技名順).xls"));
                Workbook.Open();
                Workbook.SheetsSelect(1);

                i = ExcelFirstRow;

                //抽出結果１件毎の処理
                System.Data.DataView DataView = RekidaiCommentDataView;
                for (RekidaiCommentCnt = 0; RekidaiCommentCnt < DataView.Count; RekidaiCommentCnt++)
                {
                    row = DataView[RekidaiCommentCnt].Row;

                    int REA_KYOGINO = MyParse.TO_Int(row["KYOGINO"]);
                    int SEIBETUNO = MyParse.TO_Int(row["SEIBETUNO"]);
                    int PSYUBETU = MyParse.TO_Int(row["PSYUBETU"]);
                    int PSYUMOKU = MyParse.TO_Int(row["PSYUMOKU"]);
                    // IDROW is used both in the change test and as the ID passed to
                    // OutputLapRowList.
                    int IDROW = MyParse.TO_Int(row["ID"]);

                    // Example: with gender, type, event and competition number the same on three
                    // rows but IDs 0, 0 and 1, the event name appears on the first and third rows.
                    if (SEIBETUNO != RekidaiCommentPrint || PSYUBETU != SyubetuBefore || PSYUMOKU != before || REA_KYOGINO != KyogiNo || ID != IDROW)
                    {
                        // The name is read through RekidaiCommentDataView, which is the same view
                        // as DataView, so it comes from the same row.
                        Workbook.Write(i, C040202EXECUTE.ExcelColKyogimei, MyParse.TO_Char(RekidaiCommentDataView[RekidaiCommentCnt].Row[C040202EXECUTE.Field_KYOGIMEI]));
                        Workbook.TextFit(i, C040202EXECUTE.ExcelColKyogimei);//TextFit
                        KyogiNo = REA_KYOGINO;
                        RekidaiCommentPrint = SEIBETUNO;
                        SyubetuBefore = PSYUBETU;
                        before = PSYUMOKU;
                        ID = IDROW;
                    }

                    // The record name is written on every row, unlike the event name.
                    Workbook.Write(i, C040202EXECUTE.ExcelColKirokumeiRyaku, MyParse.TO_Char(row[C040202EXECUTE.Field_COMMENTMEI]));
                    Workbook.TextFit(i, C040202EXECUTE.ExcelColKirokumeiRyaku);//TextFit
                    SyumokuKbn = MyParse.TO_Int(row[C040202EXECUTE.Field_SYUMOKUKUBUN]);
                    int KirokuKbn = MyParse.TO_Int(row[C040202EXECUTE.Field_KIROKUKUBUN]);

                    decimal Kiroku = MyParse.TO_Decimal(row[C040202EXECUTE.Field_KIROKU]);
                    int Sokutei = MyParse.TO_Int(row[C040202EXECUTE.Field_SOKUTEI]);

                    Workbook.Write(i, C040202EXECUTE.ExcelColKiroku, RecordingUnits.ConvertDisplay(KirokuKbn, Kiroku, SyumokuKbn, Sokutei));
                    Workbook.Write(i, C040202EXECUTE.ExcelColSimei, MyParse.TO_Char(row[C040202EXECUTE.Field_SENSYUMEI]));
                    Workbook.TextFit(i, C040202EXECUTE.ExcelColSimei);//TextFit
                    Workbook.Write(i, C040202EXECUTE.ExcelColSyozokuti, MyParse.TO_Char(row[C040202EXECUTE.Field_KOJINSYOZOKUTIMEI]));
                    Workbook.TextFit(i, C040202EXECUTE.ExcelColSyozokuti);//TextFit
                    Workbook.Write(i, C040202EXECUTE.ExcelColSyozoku, MyParse.TO_Char(row[C040202EXECUTE.Field_SYOZOKUMEI]));
                    Workbook.TextFit(i, C040202EXECUTE.ExcelColSyozoku);//TextFit
                    Workbook.Write(i, C040202EXECUTE.ExcelColKirokuHiduke, MyParse.TO_Char(row[C040202EXECUTE.Field_HIDUKE]));
                    Workbook.Write(i, C040202EXECUTE.ExcelColKeisoku, measurementDivision.TitleSelect(Sokutei));
                    RekidaiNo = MyParse.TO_Int(row[C040202EXECUTE.Field_REKIDAINO]);
                    // The all-time record number goes into column 14, the RightEndCol value.
                    Workbook.Write(i, C040202EXECUTE.RightEndCol, RekidaiNo.ToString());

                    //ラップ・内訳を出力
                    OutputLapRowList(SyumokuKbn, KirokuKbn, Sokutei, RekidaiNo, IDROW, ref i, C040202EXECUTE.ExcelColKirokumeiRyaku, C040202EXECUTE.RightEndCol, Workbook);

                    // OutputLapRowList has already moved i past its lap lines, which are merged
                    // from column 3, the record-name column in this layout, to column 14.
                    i += 1;
                }

                //印刷範囲設定
                Workbook.SetPrintArea(1, 4, C040202EXECUTE.ExcelFirstRow, 1, i - 1, C040202EXECUTE.RightEndCol);
                // The print area set just above ends at i - 1, the last row written, lap lines
                // included.
                Workbook.EndJob(this.ValueCyohyoID);

                //終了
                Workbook = null;
                measurementDivision = null;
                this.RecordingUnits = null;
            }
            catch (Exception ex)
            {
                // Only a workbook that was actually created is disposed before the exception goes
                // on to the caller.
                if (Workbook != null) Workbook.Dispose();
                Workbook = null;
                throw ex;
            }
        }
    }
}
