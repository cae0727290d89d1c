/*
 * Prints one event's entry list ranked by record. It runs the SQL_SELa106 query for the
 * competition and event numbers and sorts the rows by OPENFLG and then record. It then writes one
 * row per entrant from row 4 on, with a running rank. The sort direction depends on the record
 * class read from the first row. The event name goes to cell (1, 2) only when at least one row
 * exists, and on failure the workbook is disposed and the exception rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// ランキング順のエントリーリスト印刷の実行を担当するクラスです。
    /// </summary>
    class C040503EXECUTE : BaseInfo
    {
        /// <summary>
        /// 明細の開始行です。
        /// </summary>
        private const int ExcelFirstRow = 4;

        /// <summary>
        /// 選手番号のシート出力列です。
        /// </summary>
        private const int ExcelColTeamNo = 1;

        /// <summary>
        /// 選手名のシート出力列です。
        /// </summary>
        private const int ExcelColTeamMei = 2;

        /// <summary>
        /// 選手名かなのシート出力列です。
        /// </summary>
        private const int ExcelColTeamKana = 3;

        /// <summary>
        /// 選手名英字のシート出力列です。
        /// </summary>
        private const int ExcelColTeamSeisiki = 4;

        /// <summary>
        /// 選手名略のシート出力列です。
        /// </summary>
        private const int ExcelColTeamRyaku = 5;

        /// <summary>
        /// 所属のシート出力列です。
        /// </summary>
        private const int ExcelColSyozoku = 6;

        /// <summary>
        /// 記録のシート出力列です。
        /// </summary>
        private const int ExcelColKiroku = 7;

        /// <summary>
        /// 順位のシート出力列です。
        /// </summary>
        private const int ExcelColLank = 8;

        // [section: 内部]

        /// <summary>
        ///  印刷を実行します。
        /// </summary>
        internal void Execute()
        {
            ExcelExClass ExcelFile = null;
            try
            {
                BaseInfo.prFlgItem blnPrint = ValueOutputFlg;
                int TAIKAINO = ValueTAIKAINO;
                int KYOGINO = ValueKYOGINO;


                SQL_SELa106Parameters Parameter = new SQL_SELa106Parameters();
                Parameter.TAIKAINO = TAIKAINO;
                Parameter.KYOGINO = KYOGINO;
                SQL_SELa106 sel106 = CoreGadgets.DataAccess.PrintForCompetitionManagement.ExecuteSQL_SELa106(Parameter);

                DataTable dtCompetition = sel106.ResultSet.Tables[0];

                DataView DaView = new DataView(dtCompetition);

                // Row 0 is read only when the view has rows, so an event with no entries gives an empty list.
                String KIROKUKUBUN = DaView.Count > 0 ? MyParse.TO_Char(DaView[0].Row["KIROKUKUBUN"]) : "";
                // Classes "1" and "2" sort ascending so the smallest record ranks first; any other
                // class, including the empty string from an empty view, sorts descending. OPENFLG
                // is the first key in both cases, so its groups stay together.
                if (KIROKUKUBUN == "1" || KIROKUKUBUN == "2")
                {   // 短い順
                    DaView.Sort = "OPENFLG,KIROKU";
                }
                else
                {   // 長い順(上記以外)
                    DaView.Sort = "OPENFLG,KIROKU DESC";
                }

                // The template is opened and its first sheet selected before any write.
                ExcelFile = new ExcelExClass(blnPrint, GetTempletePath("\\Competition\\040503エントリーリスト(ランキング順).xls"), GetOutPath("\\Competition\\040503エントリーリスト(ランキング順).xls"));
                ExcelFile.Open();
                ExcelFile.SheetsSelect(1);

                int cntCompetition = DaView.Count;
                int rowEvent = 0;
                int row = ExcelFirstRow;
                if (cntCompetition > 0)
                {
                    ExcelFile.Write(1, 2, MyParse.TO_Char(DaView[rowEvent].Row["KYOGIMEI"]));
                }
                // The rule is drawn on row 3, above the first detail row, across columns 2 to 8,
                // even when the list is empty.
                ExcelFile.Line(row - 1, 2, row - 1, 8);
                for (int i = 0; i < cntCompetition; i++)
                {
                    // The literal columns 2 to 8 equal ExcelColTeamMei through ExcelColLank;
                    // column 1 is not written. rowEvent moves in step with i, so both index the
                    // same sorted row.
                    ExcelFile.Write(row, 2, MyParse.TO_Char(DaView[rowEvent].Row["KYOGISYAMEI"]));
                    ExcelFile.Write(row, 3, MyParse.TO_Char(DaView[rowEvent].Row["KYOGISYAKANA"]));
                    ExcelFile.Write(row, 4, MyParse.TO_Char(DaView[rowEvent].Row["KYOGISYASEISIKI"]));
                    ExcelFile.Write(row, 5, MyParse.TO_Char(DaView[rowEvent].Row["KYOGISYARYAKU"]));
                    ExcelFile.Write(row, 6, MyParse.TO_Char(DaView[rowEvent].Row["SYOZOKUMEI"]));
                    ExcelFile.Write(row, 7, MyParse.TO_Char(DaView[rowEvent].Row["KIROKU"]));
                    // The rank is the position after sorting, i + 1, so equal records still get
                    // different ranks; for example, two entrants tied on the same record print as
                    // 1 and 2.
                    ExcelFile.Write(row, 8, (i + 1).ToString());
                    rowEvent++;
                    row++;

                }

                ExcelFile.EndJob(ValueCyohyoID);
                // Cleared after EndJob so the catch below does not dispose a finished workbook.
                ExcelFile = null;

            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                throw ex;
            }

        }
    }
}
