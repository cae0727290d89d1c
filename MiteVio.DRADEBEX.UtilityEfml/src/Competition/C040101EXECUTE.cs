/*
 * Builds the competition list workbook for one meet. It queries the competitions for the inherited
 * ValueTAIKAINO, opens an Excel template and writes one row per competition, starting at row 5.
 * Each row holds the number, the names, the record and event divisions, the gender title, both
 * entry-standard records formatted by RecordingUnits, and an entry count. For relay and long-relay
 * events the count comes from a second query per competition instead of the SANKANINZU column.
 * After the loop the print area is set to the written rows and EndJob finishes the output; on
 * failure the workbook is disposed and the exception rethrown.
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
using Microsoft.VisualBasic;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    internal class C040101EXECUTE : BaseInfo
    {
        //==================================================
        // セルI／Fインデックス
        //==================================================
        // 開始行
        private const int ExcelFirstRow = 5;

        // 個別セル

        // 競技NO
        private const int ExcelColKyogiNo = 1;
        // 競技名
        private const int ExcelColKyogiMei = 3;
        // 競技名略
        private const int ExcelColKyogiKana = 4;
        // 競技正式名
        private const int ExcelColKyogiSeisiki = 5;
        // 記録区分
        private const int ExcelColKirokuKbn = 6;
        // 種目区分
        private const int ExcelColSyumokuKbn = 7;
        // 性別コード
        private const int ExcelColSeibetu = 8;
        // 参加標準記録A
        private const int ExcelColKirokuA = 9;
        // 参加標準記録B
        private const int ExcelColKirokuB = 10;
        // 申込者数（男女区分５「混合」の場合、競技IDが０で持っている申込者数を出力、用）
        private const int ExcelColMosikomiNinzu = 11;
        //==================================================

        // 印字最右Col
        private const int RightEndCol = 11;

        //DataTable論理名
        // 競技ＮＯ
        private const string Field_KYOGINO = "KYOGINO";
        // 競技名
        private const string Field_KYOGIMEI = "KYOGIMEI";
        // 競技名(仮名)
        private const string Field_KYOGIKANA = "KYOGIKANA";
        // 競技名(正式)
        private const string Field_KYOGISEISIKI = "KYOGISEISIKI";
        // 記録区分
        private const string Field_KIROKUKUBUN = "KIROKUKUBUN";
        // 種目区分
        private const string Field_SYUMOKUKUBUN = "SYUMOKUKUBUN";
        // 性別区分
        private const string Field_SEIBETUNO = "SEIBETUNO";
        // 参加標準記録Ａ
        private const string Field_KIROKUA = "KIROKUA";
        // 参加標準記録Ｂ
        private const string Field_KIROKUB = "KIROKUB";
        // 参加人数
        private const string Field_SANKANINZU = "SANKANINZU";

        /// <summary>
        /// 処理実行
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose a workbook that was already
            // created when the failure happened.
            ExcelExClass Workbook = null;
            try
            {
                SQL_SELa107Parameters Param = new SQL_SELa107Parameters();
                Param.TAIKAINO = ValueTAIKAINO;
                // Only the meet number is passed, so every competition the query returns is
                // listed, in the order of the first result table, because the DataView gets no
                // Sort.
                SQL_SELa107 SQL_SELa107 = PrintForCompetitionManagement.ExecuteSQL_SELa107(Param);

                DataTable DataTableDate = SQL_SELa107.ResultSet.Tables[0];
                System.Data.DataView dataView = new System.Data.DataView(DataTableDate);

                // The same relative file name is resolved once against the template folder and
                // once against the output folder; ValueOutputFlg is passed through unchanged.
                Workbook = new ExcelExClass(this.ValueOutputFlg, GetTempletePath(@"\Competition\040101競技一覧.xls"), GetOutPath(@"\Competition\040101競技一覧.xls"));
                Workbook.Open();
                Workbook.SheetsSelect(1);
                int dataCount = dataView.Count;
                int SyumokuKbn; //種目区分
                int KirokuKbn;  //記録区分
                int KirokuFlgA;  //記録表示フラグA
                int KirokuFlgB;  //記録表示フラグB
                decimal KirokuA;//標準記録
                decimal KirokuB;//標準Ｂ記録

                Sexes sexes = new Sexes();
                RecordingUnits recordingUnits = new RecordingUnits();

                // rowIndex grows by exactly one per data row, so after the loop it points one past
                // the last written row.
                int rowIndex = ExcelFirstRow;

                for (int i = 0; i < dataCount; ++i)
                {

                    //変数初期化
                    SyumokuKbn = MyParse.TO_Int(dataView[i].Row[C040101EXECUTE.Field_SYUMOKUKUBUN]);
                    KirokuKbn = MyParse.TO_Int(dataView[i].Row[C040101EXECUTE.Field_KIROKUKUBUN]);
                    KirokuFlgA = MyParse.TO_Int(dataView[i].Row[@"KIROKUFLGA"]);
                    KirokuFlgB = MyParse.TO_Int(dataView[i].Row[@"KIROKUFLGB"]);
                    KirokuA = MyParse.TO_Decimal(dataView[i].Row[C040101EXECUTE.Field_KIROKUA]);
                    KirokuB = MyParse.TO_Decimal(dataView[i].Row[C040101EXECUTE.Field_KIROKUB]);

                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColKyogiNo, MyParse.TO_Char(dataView[i].Row[C040101EXECUTE.Field_KYOGINO]));
                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColKyogiMei, MyParse.TO_Char(dataView[i].Row[C040101EXECUTE.Field_KYOGIMEI]));
                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColKyogiKana, MyParse.TO_Char(dataView[i].Row[C040101EXECUTE.Field_KYOGIKANA]));
                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColKyogiSeisiki, MyParse.TO_Char(dataView[i].Row[C040101EXECUTE.Field_KYOGISEISIKI]));
                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColKirokuKbn, MyParse.TO_Char(dataView[i].Row[C040101EXECUTE.Field_KIROKUKUBUN]));
                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColSyumokuKbn, MyParse.TO_Char(dataView[i].Row[C040101EXECUTE.Field_SYUMOKUKUBUN]));
                    // The gender column gets the title looked up from SEIBETUNO, not the raw code.
                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColSeibetu, sexes.TitleSelect(dataView[i].Row[C040101EXECUTE.Field_SEIBETUNO]));
                    // Each standard record is formatted with its own display flag, A with
                    // KIROKUFLGA and B with KIROKUFLGB, while both share the same record and event
                    // divisions.
                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColKirokuA, recordingUnits.ConvertDisplay(KirokuKbn, KirokuA, SyumokuKbn, KirokuFlgA));
                    Workbook.Write(rowIndex, C040101EXECUTE.ExcelColKirokuB, recordingUnits.ConvertDisplay(KirokuKbn, KirokuB, SyumokuKbn, KirokuFlgB));

                    // For relay and long-relay rows, the entry count is the number of items a
                    // per-competition query returns for this meet and competition number; both
                    // event codes are looked up again from AthleticEventMap on every row.
                    if (SyumokuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code
                        || SyumokuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code)
                    {
                        SQL_SEL0218 KYOGI_PAR = CompetitionManagement.ExecuteSQL_SEL0218(new SQL_SEL0218Parameters()
                        {
                            TAIKAINO = ValueTAIKAINO,
                            KYOGINO = MyParse.TO_Int(dataView[i].Row[C040101EXECUTE.Field_KYOGINO]),
                        });
                        if (0 < KYOGI_PAR.Items.Length)
                        {
                            Workbook.Write(rowIndex, 11, MyParse.TO_Char(KYOGI_PAR.Items.Length));
                        }
                        else
                        {
                            // With no items the literal "0" is written instead of a formatted
                            // length.
                            Workbook.Write(rowIndex, 11, "0");
                        }
                    }
                    else
                    {
                        // Every other event writes the SANKANINZU column exactly as the first
                        // query returned it.
                        Workbook.Write(rowIndex, 11, MyParse.TO_Char(dataView[i].Row[C040101EXECUTE.Field_SANKANINZU]));
                    }

                    rowIndex += 1;
                }

                //印刷範囲設定
                Workbook.SetPrintArea(1, C040101EXECUTE.ExcelFirstRow, C040101EXECUTE.ExcelFirstRow, 1, rowIndex - 1, 11);
                // The print area set just above ends at rowIndex - 1, the last written row: three
                // competitions fill rows 5 to 7, rowIndex ends at 8 and 7 is passed.
                Workbook.EndJob(this.ValueCyohyoID);
                // Once EndJob has run the reference is cleared, so an exception raised after this
                // point would not dispose the finished workbook.
                Workbook = null;
            }
            catch (Exception ex)
            {
                // Only a workbook that was actually created is disposed; the exception then goes
                // on to the caller.
                if (Workbook != null) Workbook.Dispose();
                Workbook = null;
                throw ex;
            }
        }
    }
}
