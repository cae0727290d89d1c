/*
 * Produces the all-time record list ordered by record name. SQL_RekidaiComment runs the meet's
 * all-time record query and stores the road race, race walking and mixed event codes in fields.
 * Execute sorts the rows, writes one line per record, and calls OutputLapRowList, which adds lap
 * or breakdown lines under a record. Execute creates the shared RecordingUnits field before the
 * loop and clears it afterwards, and only SQL_RekidaiComment sets the event-code fields, so
 * OutputLapRowList depends on both having run first. The sheet row counter is passed by reference,
 * so lap lines push later records down.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using Microsoft.VisualBasic;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// C040202EXECUTE derives from this class and reuses SQL_RekidaiComment, OutputLapRowList and
    /// the RecordingUnits field with its own Execute.
    /// </summary>
    internal class C040201EXECUTE : BaseInfo
    {

        //==================================================
        // セルI／Fインデックス
        //==================================================

        // 開始行
        private const int ExcelFirstRow = 5;

        // 個別セル
        // 記録名
        private const int ExcelColKirokumeiRyaku = 1;
        // 競技名
        private const int ExcelColKyogimei = 3;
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

        //種目
        protected int Syumoku_RoadRace;//ロード
        /// <summary>
        /// These three event codes stay 0 until SQL_RekidaiComment sets them; OutputLapRowList
        /// compares against them to decide which records get extra lines.
        /// </summary>
        protected int Syumoku_WalkingRace;//競歩
        protected int Syumoku_Mixed;//混合
        /// <summary>
        /// Created at the start of Execute and set back to null at its end; OutputLapRowList
        /// dereferences it in both of its branches, so it must only be called while an Execute run
        /// is in progress.
        /// </summary>
        protected RecordingUnits RecordingUnits;


        /// <summary>
        /// 処理実行
        /// </summary>
        internal void Execute()
        {
            ExcelExClass Workbook = null;
            try
            {
                // Assigned to the field rather than a local because OutputLapRowList reads it from
                // the field.
                this.RecordingUnits = new RecordingUnits();
                MeasurementDivision measurementDivision = new MeasurementDivision();
                int i;
                int RekidaiNo;
                DataRow row;
                int SyumokuKbn = int.MinValue; //種目区分
                // CommentNo and RekidaiCommentPrint start at int.MinValue, so the first row counts
                // as a change and prints its record name, unless a parsed value is itself
                // int.MinValue.
                int CommentNo = int.MinValue;  //記録名称

                int RekidaiCommentPrint = int.MinValue;

                //- ここでSQL実行（歴代記録一覧・記録名順） -
                System.Data.DataView RekidaiCommentDataView = SQL_RekidaiComment();
                // Sorting by gender and then PKIROKU keeps rows with the same record name next to
                // each other, which the change test below needs; the later keys fix the order
                // within each group.
                RekidaiCommentDataView.Sort = @"SEIBETUNO,PKIROKU,PSYUBETU,PSYUMOKU,KYOGINO,ID,REKIDAINO";

                Workbook = new ExcelExClass(this.ValueOutputFlg, GetTempletePath(@"\Competition\040201歴代記録一覧(記録名順).xls"), GetOutPath(@"\Competition\040201歴代記録一覧(記録名順).xls"));
                Workbook.Open();
                Workbook.SheetsSelect(1);

                // i is the sheet row; it starts at 5 and is also advanced inside OutputLapRowList
                // through the ref argument.
                i = ExcelFirstRow;
                //抽出結果１件毎の処理

                for (int COUNT = 0; COUNT < RekidaiCommentDataView.Count; ++COUNT)
                {
                    row = RekidaiCommentDataView[COUNT].Row;

                    // The change test uses PKIROKU, although the printed text comes from
                    // COMMENTMEI.
                    int REA_COMMENTNO = MyParse.TO_Int(row["PKIROKU"]);
                    int SEIBETUNO = MyParse.TO_Int(row["SEIBETUNO"]);

                    //記録名または性別区分が変わった場合のみ記録名を出力
                    if (REA_COMMENTNO != CommentNo || SEIBETUNO != RekidaiCommentPrint)
                    {
                        // Example: for sorted rows (gender 1, PKIROKU 10), (1, 10), (1, 11), (2,
                        // 11) the record name is written on the first, third and fourth rows, and
                        // the second row's name cell stays blank.
                        Workbook.Write(i, C040201EXECUTE.ExcelColKirokumeiRyaku, MyParse.TO_Char(row[C040201EXECUTE.Field_COMMENTMEI]));
                        Workbook.TextFit(i, C040201EXECUTE.ExcelColKirokumeiRyaku);//TextFit
                        CommentNo = REA_COMMENTNO;
                        RekidaiCommentPrint = SEIBETUNO;
                    }

                    Workbook.Write(i, C040201EXECUTE.ExcelColKyogimei, MyParse.TO_Char(row[C040201EXECUTE.Field_KYOGIMEI]));
                    Workbook.TextFit(i, C040201EXECUTE.ExcelColKyogimei);//TextFit

                    SyumokuKbn = MyParse.TO_Int(row[C040201EXECUTE.Field_SYUMOKUKUBUN]);
                    int KirokuKbn = MyParse.TO_Int(row[C040201EXECUTE.Field_KIROKUKUBUN]);
                    int Sokutei = MyParse.TO_Int(row[C040201EXECUTE.Field_SOKUTEI]);
                    // ID is used only by OutputLapRowList, where a value of 0 on a mixed-event row
                    // selects the breakdown query.
                    int rowID = MyParse.TO_Int(row["ID"]);

                    decimal Kiroku = MyParse.TO_Decimal(row[C040201EXECUTE.Field_KIROKU]);

                    // The record is formatted from the row's record division, event division and
                    // measurement division together; the same measurement code also feeds the
                    // title column below.
                    Workbook.Write(i, C040201EXECUTE.ExcelColKiroku,
                        RecordingUnits.ConvertDisplay(KirokuKbn, Kiroku, SyumokuKbn, Sokutei));
                    Workbook.Write(i, C040201EXECUTE.ExcelColSimei, MyParse.TO_Char(row[C040201EXECUTE.Field_SENSYUMEI]));
                    Workbook.TextFit(i, C040201EXECUTE.ExcelColSimei);//TextFit
                    Workbook.Write(i, C040201EXECUTE.ExcelColSyozokuti, MyParse.TO_Char(row[C040201EXECUTE.Field_KOJINSYOZOKUTIMEI]));
                    Workbook.TextFit(i, C040201EXECUTE.ExcelColSyozokuti);//TextFit
                    Workbook.Write(i, C040201EXECUTE.ExcelColSyozoku, MyParse.TO_Char(row[C040201EXECUTE.Field_SYOZOKUMEI]));
                    Workbook.TextFit(i, C040201EXECUTE.ExcelColSyozoku);//TextFit
                    Workbook.Write(i, C040201EXECUTE.ExcelColKirokuHiduke, MyParse.TO_Char(row[C040201EXECUTE.Field_HIDUKE]));
                    Workbook.Write(i, C040201EXECUTE.ExcelColKeisoku, measurementDivision.TitleSelect(Sokutei));
                    RekidaiNo = MyParse.TO_Int(row[C040201EXECUTE.Field_REKIDAINO]);
                    // The all-time record number goes into column 14, the RightEndCol value.
                    Workbook.Write(i, C040201EXECUTE.RightEndCol, RekidaiNo.ToString());

                    //ラップ・内訳を出力
                    OutputLapRowList(SyumokuKbn, KirokuKbn, Sokutei, RekidaiNo, rowID, ref i, C040201EXECUTE.ExcelColKyogimei, C040201EXECUTE.RightEndCol, Workbook);

                    // OutputLapRowList has already moved i onto its last lap line, so this step
                    // reaches the first free row: a record on row 6 with 12 laps puts lap lines on
                    // rows 7 to 9, and the next record starts on row 10.
                    i += 1;
                }

                //印刷範囲設定
                Workbook.SetPrintArea(1, 4, C040201EXECUTE.ExcelFirstRow, 1, i - 1, C040201EXECUTE.RightEndCol);
                // The print area set just above ends at i - 1, the last row written, lap lines
                // included.
                Workbook.EndJob(ValueCyohyoID);
                //終了
                Workbook = null;
                // After this, OutputLapRowList cannot work again until Execute recreates the
                // field.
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

        /// <summary>
        /// Runs the all-time record query for the meet and also loads the road race, race walking
        /// and mixed codes into the fields that OutputLapRowList reads. The result is an unsorted
        /// view over the first table, so each caller sets its own Sort.
        /// </summary>
        protected System.Data.DataView SQL_RekidaiComment()
        {
            try
            {
                //Parameters作成
                SQL_SELa108Parameters SQL_SELa108Parameters = new SQL_SELa108Parameters();
                AthleticEvents WhereFieldLayout = new AthleticEvents();
                SQL_SELa108Parameters.TAIKAINO = ValueTAIKAINO;                   //大会NO
                // The long-relay and mixed codes are passed to the query along with the meet
                // number and the literal 区.
                SQL_SELa108Parameters.SYUMOKUKUBUN_EKI = WhereFieldLayout.GetCode("LongRelayRace");
                SQL_SELa108Parameters.SYUMOKUKUBUN_KON = WhereFieldLayout.GetCode("Mixed");
                SQL_SELa108Parameters.KU = "区";                                        //駅伝区分（[1区]〜[8区]の抽出用）

                //種目取得
                Syumoku_RoadRace = WhereFieldLayout.GetCode("RoadRace"); //ロード
                Syumoku_WalkingRace = WhereFieldLayout.GetCode("WalkingRace"); //競歩
                Syumoku_Mixed = WhereFieldLayout.GetCode("Mixed");//混合

                MeasurementDivision wsokutei = new MeasurementDivision();

                SQL_SELa108 SQL_SELa108 = PrintForCompetitionManagement.ExecuteSQL_SELa108(SQL_SELa108Parameters);
                DataTable DataTableDate = SQL_SELa108.ResultSet.Tables[0];
                // A new DataView is returned on each call, so setting Sort on it does not affect
                // another call's view.
                return new System.Data.DataView(DataTableDate);
            }
            catch (Exception ex)
            {
                // Execute calls this method before it creates the workbook, so a failure here
                // leaves nothing to dispose.
                throw ex; //呼び出し元へスロー
            }
        }

        #region ラップ編集
        /// <summary>
        /// ラップ・内訳を編集して出力する
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="KirokuKbn">記録区分</param>
        /// <param name="SokuteiKbn">測定区分</param>
        /// <param name="RekidaiNo">歴代記録No</param>
        /// <param name="ID">ID…単にIDとして取ってくるカラムが表す値が多義なので注意</param>
        /// <param name="ExcelRow">エクセルの行</param>
        /// <param name="ExcelColSt">印刷範囲開始列</param>
        /// <param name="ExcelColEd">印刷範囲終了列</param>
        /// <param name="ExcelFile">エクセルファイル</param>
        protected void OutputLapRowList(int SyumokuKbn, int KirokuKbn, int SokuteiKbn, int RekidaiNo, int ID, ref int ExcelRow, int ExcelColSt, int ExcelColEd
            , ExcelExClass ExcelFile)
        {
            try
            {
                // Only road race and race walking records get lap lines; the comparison uses the
                // codes SQL_RekidaiComment stored.
                if (SyumokuKbn == this.Syumoku_RoadRace || SyumokuKbn == this.Syumoku_WalkingRace)
                {
                    List<string> LapMessage = new List<string>();

                    SQL_SELa109Parameters Param = new SQL_SELa109Parameters()
                    {
                        TAIKAINO = ValueTAIKAINO,
                        REKIDAINO = RekidaiNo,
                    };
                    // Laps are fetched by this meet and the all-time record number.
                    var Answer = PrintForCompetitionManagement.ExecuteSQL_SELa109(Param);
                    string LineText = string.Empty;
                    for (int i = 0; i < Answer.Items.Length; i++)
                    {
                        // Entries are packed five to a line: before entries 5, 10 and so on
                        // (zero-based) the finished line is stored, so 12 laps give lines of 5, 5
                        // and 2 entries.
                        if (i % 5 == 0
                            && i != 0)
                        {
                            LapMessage.Add(LineText);
                            LineText = string.Empty;
                        }
                        var RecordStr = this.RecordingUnits.ConvertDisplay(KirokuKbn, Answer[i].KIROKU, SyumokuKbn, SokuteiKbn);
                        // Each entry reads name, hyphen, formatted record, then a space, so every
                        // stored line ends with a trailing space.
                        LineText +=
                            Answer[i].LAPMEI + "-"
                            + RecordStr + " ";
                    }
                    // Stores the last partial line; with no laps LineText stays empty, no line is
                    // stored and ExcelRow is left unchanged.
                    if (!string.IsNullOrEmpty(LineText))
                    {
                        LapMessage.Add(LineText);
                    }
                    foreach (var Message in LapMessage)
                    {
                        // ExcelRow is advanced before each write, so lap lines sit directly under
                        // the record row and the caller's counter ends on the last lap line.
                        ExcelRow += 1;
                        // Each line is merged across columns ExcelColSt to ExcelColEd of its own
                        // row and written there.
                        ExcelFile.MergeCellsTextFit(ExcelRow, ExcelColSt,
                            ExcelRow, ExcelColEd, Message);
                    }
                }
                else if (SyumokuKbn == this.Syumoku_Mixed && ID == 0)
                {
                    // Mixed-event records with ID 0 get one entry per component event instead of
                    // laps, packed five to a line in the same way.
                    List<string> LapMessage = new List<string>();
                    var Answer = PrintForCompetitionManagement.ExecuteSQL_SELa10b(new SQL_SELa10bParameters()
                    {
                        TAIKAINO = ValueTAIKAINO,
                        REKIDAINO = RekidaiNo,
                    });
                    string LineText = string.Empty;
                    for (int i = 0; i < Answer.Items.Length; i++)
                    {
                        if (i % 5 == 0
                            && i != 0)
                        {
                            LapMessage.Add(LineText);
                            LineText = string.Empty;
                        }
                        var ahletic = Answer[i].SYUMOKUKUBUN;
                        var SyumokuRecordUnits = Answer[i].KIROKUKUBUN;
                        // Each component is formatted with its own record and event divisions, but
                        // the measurement division comes from the parent record.
                        var RecordStr = this.RecordingUnits.ConvertDisplay(
                            SyumokuRecordUnits,
                            Answer[i].KIROKU, ahletic, SokuteiKbn);
                        LineText +=
                            Answer[i].SYUMOKUMEI + "-"
                            + RecordStr + " ";
                    }
                    if (!string.IsNullOrEmpty(LineText))
                    {
                        LapMessage.Add(LineText);
                    }
                    foreach (var Message in LapMessage)
                    {
                        ExcelRow += 1;
                        // As with laps, each line takes the next row down, and records of any
                        // other event add no rows at all.
                        ExcelFile.MergeCellsTextFit(ExcelRow, ExcelColSt,
                            ExcelRow, ExcelColEd, Message);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion



        #region 混合
        /// <summary>
        /// 混合種目の一覧出力（処理なし）
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="DataRow">データロウ</param>
        /// <param name="ExcelRow">エクセルの行</param>
        /// <param name="ExcelFile">エクセルファイル</param>
        protected void MixList(int SyumokuKbn, DataRow DataRow, ref int ExcelRow,
            ExcelExClass ExcelFile)
        {
            try
            {
                if (SyumokuKbn != this.Syumoku_Mixed)
                {
                    //何もしない
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #endregion

    }
}
