/*
 * Prints the affiliation list for one competition. It resolves the male and female codes, passes
 * them with the competition number to the SQL_SELa10a query, and writes one row per affiliation
 * into a copy of the template, finishing through EndJob. Each row holds the affiliation number and
 * names, then men, women and total counts for competitors and for teams, with zero counts left
 * blank by Hyouji. The output mode, competition number and report ID come from BaseInfo values set
 * before Execute runs. On any failure the workbook is disposed and the exception rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 所属一覧印刷の実行を担当するクラスです。
    /// </summary>
    class C040301EXECUTE : BaseInfo
    {
        /// <summary>
        /// 明細の開始行です。
        /// </summary>
        private const int ExcelFirstRow = 5;

        /// <summary>
        /// 所属番号のシート出力列です。
        /// </summary>
        private const int ExcelColSyozokuNo = 1;

        /// <summary>
        /// 所属名のシート出力列です。
        /// </summary>
        private const int ExcelColSyozokuMei = 3;

        /// <summary>
        /// 所属名かなのシート出力列です。
        /// </summary>
        private const int ExcelColSyozokuKana = 5;

        /// <summary>
        /// 所属名英字のシート出力列です。
        /// </summary>
        private const int ExcelColSyozokuSeisiki = 7;

        /// <summary>
        /// 所属名略称のシート出力列です。
        /// </summary>
        private const int ExcelColSyozokuRyaku = 9;

        /// <summary>
        /// 所属地名のシート出力列です。
        /// </summary>
        private const int ExcelColSyozokuTimei = 11;

        /// <summary>
        /// 参加者の男子数のシート出力列です。
        /// </summary>
        private const int ExcelColKyogisyaDansi = 13;

        /// <summary>
        /// 参加者の女子数のシート出力列です。
        /// </summary>
        private const int ExcelColKyogisyaJyosi = 14;

        /// <summary>
        /// 参加者の総数のシート出力列です。
        /// </summary>
        private const int ExcelColKyogisyaGoukei = 15;

        /// <summary>
        /// ＦＳクラスの男子数のシート出力列です。
        /// </summary>
        private const int ExcelColTeamDansi = 17;

        /// <summary>
        /// ＦＳクラスの女子数のシート出力列です。
        /// </summary>
        private const int ExcelColTeamJyosi = 18;

        /// <summary>
        /// ＦＳクラスの総数のシート出力列です。
        /// </summary>
        private const int ExcelColTeamGoukei = 19;
        /// <summary>
        /// 右端列です。
        /// </summary>
        private const int RightEndCol = 19;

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

                //性別コードを取得
                Sexes xmlSexes = new Sexes();
                int SEIBETU_DANSI;
                int SEIBETU_JYOSI;

                // The gender codes are read from the Sexes group and passed to the query as
                // parameters, rather than written as fixed numbers.
                SEIBETU_DANSI = xmlSexes.GetCode(Sexes.ID_Male);
                SEIBETU_JYOSI = xmlSexes.GetCode(Sexes.ID_Female);


                SQL_SELa10aParameters Parameter = new SQL_SELa10aParameters();
                Parameter.TAIKAINO = TAIKAINO;
                Parameter.SEIBETU_DANSI = SEIBETU_DANSI;
                Parameter.SEIBETU_JYOSI = SEIBETU_JYOSI;

                SQL_SELa10a sel10a = CoreGadgets.DataAccess.PrintForCompetitionManagement.ExecuteSQL_SELa10a(Parameter);

                DataTable dtCompetition = sel10a.ResultSet.Tables[0];

                DataView DaView = new DataView(dtCompetition);

                int cntCompetition = DaView.Count;

                // The template is opened and its first sheet selected before any write; blnPrint
                // is handed to ExcelExClass as the output mode.
                ExcelFile = new ExcelExClass(blnPrint, GetTempletePath("\\Competition\\040301所属一覧.xls"), GetOutPath("\\Competition\\040301所属一覧.xls"));
                ExcelFile.Open();
                ExcelFile.SheetsSelect(1);

                int row = ExcelFirstRow;
                // Draws the rule on row 4, just above the first detail row, across columns 1 to
                // 19.
                ExcelFile.Line(row - 1, 1, row - 1, RightEndCol);

                foreach (DataRowView drvSyozoku in DaView)
                {
                    ExcelFile.Write(row, ExcelColSyozokuNo, MyParse.TO_Char(drvSyozoku["SYOZOKUNO"]));
                    ExcelFile.Write(row, ExcelColSyozokuMei, MyParse.TO_Char(drvSyozoku["SYOZOKUMEI"]));
                    // TextFit follows each text column right after its write; the count columns
                    // are never fitted.
                    ExcelFile.TextFit(row, ExcelColSyozokuMei);
                    ExcelFile.Write(row, ExcelColSyozokuKana, MyParse.TO_Char(drvSyozoku["SYOZOKUKANA"]));
                    ExcelFile.TextFit(row, ExcelColSyozokuKana);
                    ExcelFile.Write(row, ExcelColSyozokuSeisiki, MyParse.TO_Char(drvSyozoku["SYOZOKUSEISIKI"]));
                    ExcelFile.TextFit(row, ExcelColSyozokuSeisiki);
                    ExcelFile.Write(row, ExcelColSyozokuRyaku, MyParse.TO_Char(drvSyozoku["SYOZOKURYAKU"]));
                    ExcelFile.TextFit(row, ExcelColSyozokuRyaku);
                    ExcelFile.Write(row, ExcelColSyozokuTimei, MyParse.TO_Char(drvSyozoku["SYOZOKUTIMEI"]));
                    ExcelFile.TextFit(row, ExcelColSyozokuTimei);
                    ExcelFile.Write(row, ExcelColKyogisyaDansi, Hyouji(MyParse.TO_Char(drvSyozoku["KYOGISYADANSI"])));
                    ExcelFile.Write(row, ExcelColKyogisyaJyosi, Hyouji(MyParse.TO_Char(drvSyozoku["KYOGISYAJYOSI"])));

                    // The competitor total is summed here instead of being read from the row. For
                    // example, 3 men and 0 women print as 3, blank, 3, and 0 and 0 print three
                    // blank cells. int.Parse throws on text that is not a number, which ends in
                    // the catch below.
                    int kyogisyaDansi = int.Parse(MyParse.TO_Char(drvSyozoku["KYOGISYADANSI"]));
                    int kyogisyaJyosi = int.Parse(MyParse.TO_Char(drvSyozoku["KYOGISYAJYOSI"]));
                    ExcelFile.Write(row, ExcelColKyogisyaGoukei, Hyouji((kyogisyaDansi + kyogisyaJyosi).ToString()));

                    ExcelFile.Write(row, ExcelColTeamDansi, Hyouji(MyParse.TO_Char(drvSyozoku["TEAMDANSI"])));
                    ExcelFile.Write(row, ExcelColTeamJyosi, Hyouji(MyParse.TO_Char(drvSyozoku["TEAMJYOSI"])));

                    int teamdansi = int.Parse(MyParse.TO_Char(drvSyozoku["TEAMDANSI"]));
                    int teamjyosi = int.Parse(MyParse.TO_Char(drvSyozoku["TEAMJYOSI"]));
                    // The team total goes to RightEndCol, 19, the same column as
                    // ExcelColTeamGoukei, and is read from TEAMALL.
                    ExcelFile.Write(row, RightEndCol, Hyouji(MyParse.TO_Char(drvSyozoku["TEAMALL"])));
                    
                    row++;
                }

                // Passes 1, the header row 4, the first detail row 5, column 1, the last written
                // row and column 19; with no affiliations row - 1 is 4, so the range ends at the
                // header.
                ExcelFile.SetPrintArea(1, ExcelFirstRow - 1, ExcelFirstRow, ExcelColSyozokuNo, (row - 1), RightEndCol);

                ExcelFile.EndJob(ValueCyohyoID);
                // Cleared after EndJob so the catch below does not dispose a workbook that EndJob
                // has already finished with.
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

        /// <summary>
        /// Turns a zero count into an empty cell and returns any other text unchanged.
        /// </summary>
        private string Hyouji(string Value)
        {
            // Only the exact text "0" becomes blank; "00" or an empty string pass through as they
            // are.
            if(Value == "0")
            {
                return "";
            }
            return Value;
        }
    }
}
