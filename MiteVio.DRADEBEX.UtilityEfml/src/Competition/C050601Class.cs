/*
 * Writes competition and program-organization reports into Excel workbooks, and holds a settings
 * class that stores a report's tournament and category values in base-class fields. Each report
 * run follows the same order: open a template through Common.Xls.ExcelExClass, write the committee
 * title block with KyogiTitle2, write body rows taken from ValueDataSet.Tables[0], set the print
 * area, then call EndJob. If any step throws, the workbook object is disposed and the exception is
 * rethrown. The group-assignment report has a mode that adds a copied sheet to one shared workbook
 * on each call. Its footer legend is built from remark codes that the row writer collects while
 * the body is written.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MiteVio.DRADEBEX;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using EL=MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 都道府県別一覧表の出力をするクラスです。
    /// </summary>
    public class C040602 : BaseInfo
    {
        /// <summary>
        /// Fixes the log title, function kind and report ID in the constructor, so every instance
        /// is tied to report C040602 before any value is set.
        /// </summary>
        public C040602()
        {
            LogTitle = "040602\t競技管理\t都道府県別一覧";
            ValueKinoID = KinoItem.Competition;
            ValueCyohyoID = Cyohyo.C040602;
        }

        /// <summary>
        /// 大会NOをプロパティに設定します
        /// </summary>
        public int TAIKAINO
        {
            // These properties have setters only and store straight into the inherited Value*
            // fields. Callers must set them before the report runs, because nothing here reads
            // them back or checks them.
            set { ValueTAIKAINO = value; }
        }
        /// <summary>
        /// 種別NOをプロパティに設定します
        /// </summary>
        public int SYUBETUNO
        {
            set { ValueSyubetuNo = value; }
        }
        /// <summary>
        /// 種別名称をプロパティに設定します
        /// </summary>
        public string SYUBETUMEI
        {
            set { ValueSyubetuMei = value; }
        }
        /// <summary>
        /// 大会名称をプロパティに設定します
        /// </summary>
        public string TAIKAIMEI
        {
            set { ValueTaikaiMei = value; }
        }
        /// <summary>
        /// 協議会コードを設定します
        /// </summary>
        public int KYOGIKAICODE
        {
            set { ValueKyogikaiCode = value; }
        }
    }
}
namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// 050701番組編成分散出力結果一覧出力のビジネスロジック部分のクラスです。
    /// </summary>
    class C050701EXECUTE : BaseExecute
    {
        /// <summary>
        /// The last printed column. Data columns use odd numbers from 1 to 23, two apart, and the
        /// new-lane value is written to this index, which equals COLUMN_INDEX_NEW_LANE.
        /// </summary>
        private const int COLUMN_END_INDEX = 23;

        /// <summary>
        /// CONST
        /// </summary>
        const int COLUMN_INDEX_NUMBER = 1;
        const int COLUMN_INDEX_KYOGISYAMEI = 3;
        const int COLUMN_INDEX_KYOGISYAKANA = 5;
        const int COLUMN_INDEX_SYOZOKU = 7;
        const int COLUMN_INDEX_SYOZOKUTI = 9;
        const int COLUMN_INDEX_KIROKU = 11;
        const int COLUMN_INDEX_RANKING = 13;
        const int COLUMN_INDEX_OLD_KUMI = 15;
        const int COLUMN_INDEX_OLD_LANE = 17;
        const int COLUMN_INDEX_YAJIRUSHI = 19;
        const int COLUMN_INDEX_NEW_KUMI = 21;
        const int COLUMN_INDEX_NEW_LANE = 23;

        /// <summary>
        /// 一覧種類分散所属
        /// </summary>
        const int KIND_SYOZOKU = 1;
        /// <summary>
        /// 一覧種類分散所属地
        /// </summary>
        const int KIND_SYOZOKUTI = 2;

        /// <summary>
        /// 所属と所属地の両方が分散対象であるか
        /// </summary>
        bool m_AllOutputFlg = false;

        /// <summary>
        /// 050701番組編成分散出力結果一覧ビジネスロジックを実行します。
        /// </summary>
        internal void Execute()
        {
            // Stays null until the workbook object is built, so the catch block disposes it only
            // if construction got that far.
            Common.Xls.ExcelExClass xlsDispersionResult = null;     //帳票クラス

            try
            {
                //ExcelOpen.
                string xlsTplPath = @"\ProgramOrganization\050701番組編成分散処理結果一覧.xls";
                // Picks the .xlsx template when the office version setting asks for it. The same
                // relative name also gives the output path.
                if (PrimaryGears.OfficeVersionXlsx == true)
                {
                    xlsTplPath = @"\ProgramOrganization\050701番組編成分散処理結果一覧.xlsx";
                }
                xlsDispersionResult = new Common.Xls.ExcelExClass(ValueOutputFlg, GetTempletePath(xlsTplPath), GetOutPath(xlsTplPath));

                // The template must be open before any write, including the title and committee
                // block below.
                xlsDispersionResult.Open();

                // ChohyoTitle has to run before MainList, because it sets m_AllOutputFlg, and both
                // MainList and ListHeader use that flag to lay out rows.
                int lastRow = 0;
                int mainRow = 0;
                int intRowIndex = 0;
                //タイトル
                ChohyoTitle(xlsDispersionResult);

                //協議会情報
                mainRow = KyogiTitle2(COLUMN_END_INDEX, xlsDispersionResult, out lastRow);

                //リスト部
                intRowIndex = MainList(mainRow + 2, xlsDispersionResult);

                // Adds three to the end row of the title block before passing it, and the row
                // after it, to SetPrintArea. C050201EXECUTE uses the same offset.
                lastRow = lastRow + 3;

                // MainList returns the row after the last one it advanced to, so the print range
                // ends at intRowIndex - 1.
                xlsDispersionResult.SetPrintArea(1, lastRow, lastRow + 1, 1, intRowIndex - 1, COLUMN_END_INDEX);

                // Passes the report, tournament, event, sub and round identifiers so EndJob can
                // finish this output.
                xlsDispersionResult.EndJob(ValueCyohyoID
                        , ValueTAIKAINO
                        , ValueKYOGINO
                        , ValueSubNo
                        , ValueRoundNO);

                xlsDispersionResult = null;
            }
            catch (Exception e)
            {
                // On the failure path the workbook is disposed here before the exception goes up.
                // The success path relies on EndJob instead.
                if (xlsDispersionResult != null)
                {
                    xlsDispersionResult.Dispose();
                }
                xlsDispersionResult = null;
                throw e;
            }

        }

        /// <summary>
        /// 帳票タイトル
        /// </summary>
        /// <param name="exlParamExcelFile">対象エクセルファイル</param>
        private void ChohyoTitle(Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // With both dispersion flags on, writes the combined title in cell (1,23), sets
            // m_AllOutputFlg and returns early. Once set, the flag stays true for this instance.
            if (ValueDispersionSyzokuFlg == true
                && ValueDispersionSyzokutiFlg == true)
            {
                exlParamExcelFile.Write(1, 23, "所属・所属地分散結果");
                m_AllOutputFlg = true;
                return;
            }

            // With only one flag on, that flag's title is written. With neither on, no title is
            // written and m_AllOutputFlg stays false.
            if (ValueDispersionSyzokuFlg == true)
            {
                exlParamExcelFile.Write(1, 23, "所属分散結果");
            }
            if (ValueDispersionSyzokutiFlg == true)
            {
                exlParamExcelFile.Write(1, 23, "所属地分散結果");
            }
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        /// <param name="intParamRowIndex">エクセルファイルの行インデックス</param>
        /// <param name="exlParamExcelFile">対象エクセルファイル</param>
        private int MainList(int intParamRowIndex, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            //戻り値.
            System.Data.DataView dtvResult = new System.Data.DataView(this.ValueDataSet.Tables[0]);

            //書式
            Common.Xls.ExcelWriteFormat myHinagata = new Common.Xls.ExcelWriteFormat();

            // Writes up to two sections, one for the affiliation rows (KINDNO 1) and one for the
            // location rows (KINDNO 2). Both sections scan the same DataView in table order, and
            // each section keeps only rows of its own kind.
            if (this.ValueDispersionSyzokuFlg == true)
            {
                //リストヘッダーの所属のタイトル
                ListHeader(KIND_SYOZOKU, intParamRowIndex, exlParamExcelFile);
                // ListHeader takes the row by value, so the caller must advance past what it
                // wrote. That is a title row plus a header row (2) when both sections print, and
                // only the header row (1) otherwise. Example: starting at row 10 with both flags
                // on, the title goes on row 10, the header on row 11, and data starts at row 12.
                if (m_AllOutputFlg == true)
                {
                    intParamRowIndex = intParamRowIndex + 2;
                }
                else
                {
                    intParamRowIndex++;
                }

                // Records whether any row of this kind was written, so an empty section still gets
                // a one-line notice.
                bool readFlg = false;
                foreach (DataRowView dtr in dtvResult)
                {
                    // Converts KINDNO to an int before comparing it. Rows of the other kind are
                    // skipped without using up a sheet row.
                    int intKindNo = MyParse.TO_Int(dtr["KINDNO"]);
                    if (intKindNo == KIND_SYOZOKU)
                    {
                        readFlg = true;
                        exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myHinagata);
                        exlParamExcelFile.Write(intParamRowIndex, 1, MyParse.TO_Char(dtr["NUMBER"]));
                        // The displayed name is built by IniCov.Write_Shimei from the name,
                        // GAKUNEN and SEINEN values, not from the raw name column.
                        string strShimei = IniCov.Write_Shimei(MyParse.TO_Char(dtr["KYOGISYAMEI"]), MyParse.TO_Char(dtr["GAKUNEN"]), MyParse.TO_Char(dtr["SEINEN"]));
                        exlParamExcelFile.Write(intParamRowIndex, 3, strShimei);
                        exlParamExcelFile.Write(intParamRowIndex, 5, MyParse.TO_Char(dtr["KYOGISYAKANA"]));
                        exlParamExcelFile.Write(intParamRowIndex, 7, MyParse.TO_Char(dtr["SYOZOKUMEI"]));
                        exlParamExcelFile.Write(intParamRowIndex, 9, MyParse.TO_Char(dtr["SYOZOKUTIMEI"]));
                        // The record text comes from XmlCov.Write_Kiroku, which formats KIROKU
                        // according to KIROKUFLG.
                        string strKiroku = XmlCov.Write_Kiroku(MyParse.TO_Decimal(dtr["KIROKU"]), MyParse.TO_Int(dtr["KIROKUFLG"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_KIROKU, strKiroku);
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_RANKING, MyParse.TO_Char(dtr["RANK"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_OLD_KUMI, MyParse.TO_Char(dtr["OLDKUMI"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_OLD_LANE, MyParse.TO_Char(dtr["OLDLANE"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_YAJIRUSHI, "→");
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_NEW_KUMI, MyParse.TO_Char(dtr["NEWKUMI"]));
                        // Column 23 is both COLUMN_END_INDEX and COLUMN_INDEX_NEW_LANE, so the new
                        // lane fills the last printed column.
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_END_INDEX, MyParse.TO_Char(dtr["NEWLANE"]));
                        intParamRowIndex++;
                    }
                }

                // When no row matched, writes a left-aligned "no dispersible athletes" message on
                // one row, so the section is never left blank.
                if (readFlg == false)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myHinagata);
                    exlParamExcelFile.Write4(intParamRowIndex, 1, "分散可能な競技者は存在しませんでした。", Excel.XlHAlign.xlHAlignLeft);
                    intParamRowIndex++;
                }
            }

            // Leaves one blank row between the sections. This happens even when the first section
            // was skipped, so the second section then starts one row lower.
            intParamRowIndex++;

            // The location section follows the same layout and row arithmetic as the affiliation
            // section above.
            if (this.ValueDispersionSyzokutiFlg == true)
            {
                //リストヘッダーの所属地のタイトル
                ListHeader(KIND_SYOZOKUTI, intParamRowIndex, exlParamExcelFile);
                if (m_AllOutputFlg == true)
                {
                    intParamRowIndex = intParamRowIndex + 2;
                }
                else
                {
                    intParamRowIndex++;
                }

                bool readFlg = false;
                foreach (DataRowView dtr in dtvResult)
                {
                    int intKindNo = MyParse.TO_Int(dtr["KINDNO"]);
                    if (intKindNo == KIND_SYOZOKUTI)
                    {
                        readFlg = true;
                        exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myHinagata);
                        exlParamExcelFile.Write(intParamRowIndex, 1, MyParse.TO_Char(dtr["NUMBER"]));
                        string strShimei = IniCov.Write_Shimei(MyParse.TO_Char(dtr["KYOGISYAMEI"]), MyParse.TO_Char(dtr["GAKUNEN"]), MyParse.TO_Char(dtr["SEINEN"]));
                        exlParamExcelFile.Write(intParamRowIndex, 3, strShimei);
                        exlParamExcelFile.Write(intParamRowIndex, 5, MyParse.TO_Char(dtr["KYOGISYAKANA"]));
                        exlParamExcelFile.Write(intParamRowIndex, 7, MyParse.TO_Char(dtr["SYOZOKUMEI"]));
                        exlParamExcelFile.Write(intParamRowIndex, 9, MyParse.TO_Char(dtr["SYOZOKUTIMEI"]));
                        string strKiroku = XmlCov.Write_Kiroku(MyParse.TO_Decimal(dtr["KIROKU"]), MyParse.TO_Int(dtr["KIROKUFLG"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_KIROKU, strKiroku);
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_RANKING, MyParse.TO_Char(dtr["RANK"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_OLD_KUMI, MyParse.TO_Char(dtr["OLDKUMI"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_OLD_LANE, MyParse.TO_Char(dtr["OLDLANE"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_YAJIRUSHI, "→");
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_NEW_KUMI, MyParse.TO_Char(dtr["NEWKUMI"]));
                        exlParamExcelFile.Write(intParamRowIndex, COLUMN_END_INDEX, MyParse.TO_Char(dtr["NEWLANE"]));
                        intParamRowIndex++;
                    }
                }

                if (readFlg == false)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myHinagata);
                    exlParamExcelFile.Write4(intParamRowIndex, 1, "分散可能な競技者は存在しませんでした。", Excel.XlHAlign.xlHAlignLeft);
                    intParamRowIndex++;
                }
            }

            // Returns the next free row, which Execute uses to end the print area.
            return intParamRowIndex;
        }

        /// <summary>
        /// リストヘッダーを出力します
        /// </summary>
        /// <param name="intParamListKind">テーブルNO（分散所属か分散所属地か）</param>
        /// <param name="intParamRowIndex">エクセルファイルの行インデックス</param>
        /// <param name="exlParamExcelFile">対象エクセルファイル</param>
        private void ListHeader(int intParamListKind, int intParamRowIndex, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            Common.Xls.ExcelWriteFormat myHinagata = new Common.Xls.ExcelWriteFormat();

            string strTitle = string.Empty;
            // In combined mode, writes the section title on the given row and moves the local
            // index down one, so the column headers go on the next row. The caller's own index
            // does not change.
            if (m_AllOutputFlg == true)
            {
                if (intParamListKind == KIND_SYOZOKU)
                {
                    strTitle = "所属分散結果";
                }
                else
                {
                    strTitle = "所属地分散結果";
                }
                exlParamExcelFile.Write(intParamRowIndex, 1, strTitle, COLUMN_INDEX_KIROKU, true);
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myHinagata);
                intParamRowIndex++;
            }

            // Writes the column header row. Its columns match the ones MainList fills for each
            // data row.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myHinagata);
            
            exlParamExcelFile.Write(intParamRowIndex, 1, "ﾅﾝﾊﾞｰ");
            exlParamExcelFile.Write(intParamRowIndex, 3, "氏名");
            exlParamExcelFile.Write(intParamRowIndex, 5, "ｶﾅ");
            exlParamExcelFile.Write(intParamRowIndex, 7, "所属");
            exlParamExcelFile.Write(intParamRowIndex, 9, "所属地");
            // Picks the record-column heading. It starts as the previous-record title, becomes the
            // qualifying-record title when ValueRoundNoBefore is 0 or less, and becomes the
            // total-record title when m_KonseiLastSyumokuFLG is true, because that check comes
            // last. Example: round-before 0 with the flag on gives the total-record title.
            string strKirokuTitle = "前記録";
            if (ValueRoundNoBefore <= 0)
            {
                strKirokuTitle = "資格記録";
            }
            if (m_KonseiLastSyumokuFLG == true)
            {
                strKirokuTitle = "総合記録";
            }
            exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_KIROKU, strKirokuTitle);
            exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_RANKING, "Rnk");
            exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_OLD_KUMI, "組");
            // The old and new lane columns both take their heading from XmlCov.LeanTitle(), so the
            // two stay consistent.
            exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_OLD_LANE, XmlCov.LeanTitle());
            exlParamExcelFile.Write(intParamRowIndex, COLUMN_INDEX_NEW_KUMI, "組");
            exlParamExcelFile.Write(intParamRowIndex, COLUMN_END_INDEX, XmlCov.LeanTitle());
            // Draws a line across columns 1 to COLUMN_END_INDEX on the header row.
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, COLUMN_END_INDEX);

        }

    }

    /// <summary>
    /// 050303全競技者一覧出力のビジネスロジック部分
    /// </summary>
    class C050303EXECUTE : C050301EXECUTE
    {

        /// <summary>
        /// 050303全競技者一覧ビジネスロジックを実行します。
        /// </summary>
        internal void Execute()
        {

            // Builds the all-athletes list on top of the C050301EXECUTE logic. This class only
            // supplies the run order and the extra sort step.
            Common.Xls.ExcelExClass xlsProgramOrganizationReport = null;     //帳票クラス

            try
            {
                //配列を初期化
                mAdvancingType = new EL.AdvancingType();
                // mAdvancingType and mRecordingUnits are created fresh at the start of each run.
                // mRecordingUnits is needed below for the sort order chosen by KirokuKbn.
                mRecordingUnits = new EL.RecordingUnits();

                //ExcelOpen.
                xlsProgramOrganizationReport = new Common.Xls.ExcelExClass(ValueOutputFlg, GetTempletePath(@"\ProgramOrganization\050303全競技者一覧.xls"), GetOutPath(@"\ProgramOrganization\050303全競技者一覧.xls"));

                xlsProgramOrganizationReport.Open();

                SQL_Kyogimei();

                //並び順
                Common.ResultSort myRSort = new ResultSort(ValueSortID);

                // First orders the rows with ResultSort for this sort ID, using the recording-unit
                // sort order for KirokuKbn.
                DataView dtvResult = myRSort.ProgramOGCyohyoShinsyutu(this.ValueDataSet.Tables[0], mRecordingUnits.SortOrder(KirokuKbn));

                //組位置のコメントを検索
                dtvResult = MyComment_InPut(dtvResult, false);

                // Comment lookup and rank conversion run on the sorted view before any event-type
                // re-sort.
                RankConv(dtvResult);

                EL.AthleticEvents prgAthleticEvents = new EL.AthleticEvents();
                //競技別フラグ=== 1:ﾄﾗｯｸ競技 2:道路・ｳｫｰｷﾝｸﾞ競技 3:長距離ﾘﾚｰ競技 4:その他競技
                switch (prgAthleticEvents.GetSortType(SyumokuKbn))
                {
                    // For track, road or walking, and long relay events, the view's Sort is
                    // replaced with the all-athletes sort for KirokuKbn.
                    case EL.AthleticEvents.SortType.Track:
                    case EL.AthleticEvents.SortType.RoadRaceOrWalkingRace:
                    case EL.AthleticEvents.SortType.LongRelayRace:
                        
                        dtvResult.Sort = myRSort.ProgramOGZenKyogisyaSort(KirokuKbn);
                        break;
                    // Other event types keep the order from ProgramOGCyohyoShinsyutu.
                    default:
                        break;
                }

                //エクセル出力
                ExcelDisplay(dtvResult, xlsProgramOrganizationReport);

                // Unlike the other reports here, EndJob is given only the report ID.
                xlsProgramOrganizationReport.EndJob(ValueCyohyoID);

                xlsProgramOrganizationReport = null;

                // The helper fields are cleared on both the success path and the failure path, so
                // the next run starts from new instances.
                mAdvancingType = null;
                mRecordingUnits = null;
            }
            catch (Exception e)
            {
                if (xlsProgramOrganizationReport != null)
                {
                    xlsProgramOrganizationReport.Dispose();
                }
                xlsProgramOrganizationReport = null;
                mAdvancingType = null;
                mRecordingUnits = null;
                throw e;
            }


        }
    }


}
namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// 050201番組編成組分け競技者のビジネスロジック部分のクラスです。
    /// </summary>
    class C050201EXECUTE : BaseExecute
    {
        /// <summary>
        /// Column 17 holds the remarks (備考) in both the header and the data rows.
        /// </summary>
        private const int COLUMN_END_INDEX = 17;

        /// <summary>
        /// 050201番組編成組分け競技者ビジネスロジックを実行します。
        /// </summary>
        internal void Execute()
        {
            // intTitleRow_End receives the end row of the title block from KyogiTitle2.
            // intRowIndex receives the next free row from KyogiMainList.
            int intTitleRow_End = 0;
            int intHeaderRow = 0;
            int intRowIndex = 0;
            Common.Xls.ExcelExClass xlsProgramOrganizationReport = null;     //帳票クラス

            try
            {
                //配列を初期化
                mRecordingUnits = new EL.RecordingUnits();
                mAthleticEvents = new EL.AthleticEvents();

                //ExcelOpen.

                if (ValueOutputFlg == prFlgItem.AllProgramOrganization)
                {
                    // In the all-programs mode, the template and the output are the same shared
                    // workbook, so each call adds to the file earlier calls produced.
                    string allProgramOrganizationReportFilePath = Path.Combine(AllProgramOrganizationSavePath, AllProgramOrganizationFileName);
                    xlsProgramOrganizationReport = new Common.Xls.ExcelExClass(ValueOutputFlg, allProgramOrganizationReportFilePath, allProgramOrganizationReportFilePath);

                    //開く
                    xlsProgramOrganizationReport.Open();

                    //テンプレートシートを選択
                    xlsProgramOrganizationReport.SheetsSelect(1);

                    //シートをコピーしてアクティブにする。
                    int intNowPageNo = xlsProgramOrganizationReport.SheetCopy(1);
                    // Sheet 1 is copied and the copy is selected, so this call writes only onto
                    // its own new sheet.
                    xlsProgramOrganizationReport.SheetsSelect(intNowPageNo);
                }
                else
                {
                    // Otherwise opens the first-round group template with separate template and
                    // output paths and writes on sheet 1.
                    xlsProgramOrganizationReport = new Common.Xls.ExcelExClass(ValueOutputFlg, GetTempletePath(@"\ProgramOrganization\050201番組編成組分競技者(初回).xls"), GetOutPath(@"\ProgramOrganization\050201番組編成組分競技者(初回).xls"));
                    xlsProgramOrganizationReport.Open();
                    xlsProgramOrganizationReport.SheetsSelect(1);
                }

                //協議会情報
                intHeaderRow = KyogiTitle2(COLUMN_END_INDEX, xlsProgramOrganizationReport, out intTitleRow_End);
                // Puts a page break just after the title block.
                xlsProgramOrganizationReport.AddPageBreakPoint(intTitleRow_End + 1);

                //エクセル出力
                intRowIndex = KyogiMainList(intHeaderRow, xlsProgramOrganizationReport);

                //2013.09.10.備考情報の必要なフッター情報を作成.
                string strFooder = string.Empty;
                // Builds the footer only after KyogiMainList, because WriteRow fills
                // m_HanreiCommnetList while the rows are written. ValueBikoSortStr is split on
                // commas.
                string[] strSortList = this.ValueBikoSortStr.Split(',');

                foreach (string strkouho in strSortList)
                {
                    // An entry adds legend text only when it equals the yellow-card display code
                    // and that code appeared in a written remark. If the sort string repeats the
                    // code, the text is added twice.
                    if (strkouho.Equals(BaseInfo.CS_YELLOW_CARD_COMMENT_DISP)
                            && (m_HanreiCommnetList.Contains(strkouho) == true))
                    {
                        if (string.IsNullOrEmpty(strFooder))
                        {
                            // The first match starts the footer with the legend prefix. Later
                            // matches append with a full-width space.
                            strFooder = "&07凡例\u3000(YC)：警告累積1回";
                        }
                        else
                        {
                            strFooder += "\u3000(YC)：警告累積1回";
                        }
                    }
                }

                // With no matching remark, the left footer is left as the template has it.
                if (!string.IsNullOrEmpty(strFooder))
                {
                    xlsProgramOrganizationReport.PageLeftFooder(strFooder);
                }

                // Uses the same +3 offset for the title end row as C050701EXECUTE before setting
                // the print area.
                intTitleRow_End = intTitleRow_End + 3;

                // 印刷範囲指定
                xlsProgramOrganizationReport.SetPrintArea(1, intTitleRow_End, intTitleRow_End + 1, 1, intRowIndex - 1, COLUMN_END_INDEX);
                // 印刷行指定
                xlsProgramOrganizationReport.SetPrintLine(intRowIndex);

                // On the last call of the all-programs mode, DeleteSheet(1) is called twice, so
                // the two sheets at the front are removed in turn before the workbook is finished.
                if (ValueOutputFlg == prFlgItem.AllProgramOrganization && AllProgramOrganizationOutputLast == true)
                {
                    //最終ページの場合、シートコピーのシートを削除する。
                    xlsProgramOrganizationReport.DeleteSheet(1);
                    xlsProgramOrganizationReport.DeleteSheet(1);
                }


                // Passes the same set of identifiers to EndJob as the dispersion report does.
                xlsProgramOrganizationReport.EndJob(ValueCyohyoID
                    , ValueTAIKAINO
                    , ValueKYOGINO
                    , ValueSubNo
                    , ValueRoundNO);

                xlsProgramOrganizationReport = null;

                // Cleared after a successful run. The catch block clears only the workbook
                // reference.
                mRecordingUnits = null;
                mAthleticEvents = null;
            }
            catch (Exception e)
            {
                if (xlsProgramOrganizationReport != null)
                {
                    xlsProgramOrganizationReport.Dispose();
                }
                xlsProgramOrganizationReport = null;
                throw e;
            }

        }

        /// <summary>
        /// メイン処理
        /// </summary>
        /// <param name="intParamRowIndex">エクセルファイルの行インデックス</param>
        /// <param name="exlParamExcelFile">対象エクセルファイル</param>
        private int KyogiMainList(int intParamRowIndex, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            //ヘッダーの高さ制御関連
            Common.Xls.ExcelWriteFormat myHinagata = new Common.Xls.ExcelWriteFormat();

            // Gets the group and lane order of the rows from ResultSort.ProgramOGCyohyo for this
            // sort ID.
            Common.ResultSort myResultSort = new Common.ResultSort(ValueSortID);

            //レース組情報.
            DataView dtvResult = myResultSort.ProgramOGCyohyo(this.ValueDataSet.Tables[0]);

            DataRow dtrKumiInf = null;
            int intKumiNO;
            int intBeforeKumiNo;
            // Both branches of the body writer use this count. An empty view still gets a group
            // header.
            int recodCount = dtvResult.Count;
            if (0 < recodCount)
            {
                // Starts with the first row's group, so the header written before the loop belongs
                // to that group and the loop does not repeat it.
                intBeforeKumiNo = MyParse.TO_Int(dtvResult[0]["KUMINO"]);
            }
            else
            {
                // With no rows, int.MinValue stands for "no group seen yet".
                intBeforeKumiNo = int.MinValue;       //既出の組を初期化
            }

            // Leaves two rows after the committee block. ExcelEditListHeader then writes the group
            // name there and moves the index to the header row.
            intParamRowIndex = intParamRowIndex + 2;

            //組ヘッダーを挿入.
            this.ExcelEditListHeader(ref intParamRowIndex, intBeforeKumiNo, exlParamExcelFile);

            //ループ最大値
            int intLaneMin = -1;
            // Finds the lowest and highest lane across all groups, and -1 marks an unset minimum.
            // Example: lanes 3, 2 and 8 give min 2 and max 8, so every group gets 7 lane rows.
            int intLaneMax = -1;
            int intLane;
            foreach (DataRowView dtrv in dtvResult)
            {
                intLane = MyParse.TO_Int(dtrv.Row["LANE"]);
                // On the first row the minimum takes that lane. After that it keeps the smaller
                // value.
                intLaneMin = (intLaneMin == -1) ? intLane : (intLaneMin > intLane) ? intLane : intLaneMin;
                intLaneMax = (intLaneMax < intLane) ? intLane : intLaneMax;
            }

            // 組競技行出力 20140711 (BEGIN)
            switch (mAthleticEvents.GetLaneTypeForProgram(SyumokuKbn))
            {
                // Fixed-lane events: each group gets one row per lane from min to max. Lanes with
                // no athlete show only their lane number.
                case EL.AthleticEvents.LANETYPE.KOTEI:
                    // コースあり
                    {
                        //ラウンド名称から回数および組数を取得.
                        int intNum;
                        int intKumiSu;
                        // Gets a start number and a count from the round number. They are used
                        // only when there are no rows.
                        XmlCov.RoundChkLane(ValueRoundNO, out intNum, out intKumiSu);
                        int intXmlIndex = 0;

                        // With no data, WriteLane prints the lane numbers, and the index moves
                        // down XmlCov.KoteiRow rows.
                        if (dtvResult.Count == 0)
                        {
                            this.WriteLane(intNum, intKumiSu, intParamRowIndex, exlParamExcelFile);
                            intParamRowIndex = intParamRowIndex + XmlCov.KoteiRow;
                        }
                        else
                        {
                            // Each pass of this loop handles one group. intXmlIndex moves forward
                            // inside the loop, so it has no increment clause.
                            for (; intXmlIndex < dtvResult.Count; )
                            {
                                dtrKumiInf = dtvResult[intXmlIndex].Row;
                                intKumiNO = MyParse.TO_Int(dtrKumiInf["KUMINO"]);

                                //組替わり.
                                if (intKumiNO != intBeforeKumiNo)
                                {
                                    // A new group gets one blank row, a page break, and a header.
                                    // The header call leaves the index on the header row.
                                    ++intParamRowIndex;
                                    exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
                                    this.ExcelEditListHeader(ref intParamRowIndex, intKumiNO, exlParamExcelFile);
                                    intBeforeKumiNo = intKumiNO;
                                }

                                //競技者情報を出力.(出力行と記録行の差分を判定).
                                int intMinCnt = intLaneMax - intLaneMin;
                                // Fills slot rows header+1 to header+span+1. Example: range 2..5
                                // with group lanes 2 and 4 gives slot 0 writing lane 2, slot 1
                                // printing "3", slot 2 writing lane 4, and slot 3 printing "5".
                                for (int polIndex = 0; polIndex < intMinCnt + 1; polIndex++)
                                {
                                    // Once a row from the next group has been read, intKumiNO no
                                    // longer matches, so the rest of the slots fall to the
                                    // placeholder branch.
                                    if (intKumiNO == intBeforeKumiNo && dtvResult.Count > intXmlIndex)
                                    {
                                        dtrKumiInf = dtvResult[intXmlIndex].Row;
                                        intKumiNO = MyParse.TO_Int(dtrKumiInf["KUMINO"]);
                                        intLane = MyParse.TO_Int(dtrKumiInf["LANE"]);
                                        if (intLane >= intLaneMin && intLane <= intLaneMax)
                                        {
                                            // The athlete is written only if their lane equals
                                            // this slot, and only then does the row index move on.
                                            // A higher lane waits for its own slot.
                                            if (intLaneMin + polIndex == intLane)
                                            {
                                                this.WriteRow(dtrKumiInf, intParamRowIndex + polIndex + 1, exlParamExcelFile);
                                                intXmlIndex++;
                                            }
                                            else
                                            {
                                                // The lane number alone marks an empty slot and
                                                // keeps the standard row height.
                                                exlParamExcelFile.Write(intParamRowIndex + polIndex + 1, 1, (polIndex + intLaneMin).ToString());
                                                exlParamExcelFile.SetRowHeight(intParamRowIndex + polIndex + 1, 1, 15, myHinagata);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Also used when the rows are used up, so the last group
                                        // still shows every lane from min to max.
                                        exlParamExcelFile.Write(intParamRowIndex + polIndex + 1, 1, (polIndex + intLaneMin).ToString());
                                        exlParamExcelFile.SetRowHeight(intParamRowIndex + polIndex + 1, 1, 15, myHinagata);
                                    }
                                }

                                // Moves to the row after the last slot. Example: header row 10
                                // with span 6 gives slots 11 to 17 and a new index of 18.
                                intParamRowIndex += intLaneMax - intLaneMin + 2;

                                //消化済みの組を飛ばす.
                                for (; intXmlIndex < dtvResult.Count; intXmlIndex++)
                                {
                                    // Skips rows still in this group that no slot took, such as a
                                    // second row with the same lane, so the next pass starts at
                                    // the next group.
                                    dtrKumiInf = dtvResult[intXmlIndex].Row;
                                    intKumiNO = MyParse.TO_Int(dtrKumiInf["KUMINO"]);
                                    if (intKumiNO != intBeforeKumiNo)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;

                // Variable-lane events: athletes are listed one per row in sorted order, with no
                // placeholder rows.
                case EL.AthleticEvents.LANETYPE.HENDOU:
                    // コースなし
                    {
                        // Moves from the first header row to the first data row.
                        ++intParamRowIndex;

                        for (int intXmlIndex = 0; intXmlIndex < recodCount; intXmlIndex++)
                        {
                            dtrKumiInf = dtvResult[intXmlIndex].Row;
                            intKumiNO = MyParse.TO_Int(dtrKumiInf["KUMINO"]);

                            //組替わり.
                            if (intKumiNO != intBeforeKumiNo)
                            {
                                // A new group gets a blank row, a page break, and a header. The
                                // header call ends on the header row, and the extra increment
                                // below moves to the first data row.
                                ++intParamRowIndex;
                                exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);

                                //組ヘッダーを挿入.
                                this.ExcelEditListHeader(ref intParamRowIndex, intKumiNO, exlParamExcelFile);
                                ++intParamRowIndex;

                                intBeforeKumiNo = intKumiNO;
                            }

                            //競技者情報を出力.
                            this.WriteRow(dtrKumiInf, intParamRowIndex, exlParamExcelFile);
                            // Each athlete takes exactly one row.
                            ++intParamRowIndex;
                        }
                    }
                    break;

                // For any other lane type, only the first group header is written and the index is
                // returned after it.
                default:
                    break;
            }
            // 組競技行出力 20140711 (END)

            return intParamRowIndex;
        }

        /// <summary>
        /// 競技情報のセルへの出力
        /// </summary>
        /// <param name="dtrParamKumiwakeRowInf">編集対象のデータロウ</param>
        /// <param name="intParamRowIndex">エクセルファイルの行インデックス</param>
        /// <param name="exlParamExcelFile">対象エクセルファイル</param>
        private void WriteRow(DataRow dtrParamKumiwakeRowInf, int intParamRowIndex, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            //ヘッダーの高さ制御関連
            Common.Xls.ExcelWriteFormat myHinagata = new Common.Xls.ExcelWriteFormat();

            // Every data row gets the same height of 15, whatever it contains.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myHinagata);

            //レーン
            int intLane = MyParse.TO_Int(dtrParamKumiwakeRowInf["LANE"]);
            // The lane goes in column 1, right-aligned. The header writes the lane title
            // left-aligned in the same column.
            exlParamExcelFile.Write4(intParamRowIndex, 1, intLane.ToString(), Excel.XlHAlign.xlHAlignRight);
            //ﾅﾝﾊﾞｰ
            exlParamExcelFile.Write4(intParamRowIndex, 3, MyParse.TO_Char(dtrParamKumiwakeRowInf["NUMBER"]), Excel.XlHAlign.xlHAlignRight);
            //氏名
            exlParamExcelFile.Write4(intParamRowIndex, 5, IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKumiwakeRowInf["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamKumiwakeRowInf["GAKUNEN"]), MyParse.TO_Char(dtrParamKumiwakeRowInf["SEINEN"])), Excel.XlHAlign.xlHAlignLeft);
            //ｶﾅ
            exlParamExcelFile.Write4(intParamRowIndex, 7, MyParse.TO_Char(dtrParamKumiwakeRowInf["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
            
            // 所属地
            if (IniCov.Visible_Syozokuchi == true)
            {
                // The location column is filled only when IniCov.Visible_Syozokuchi is on.
                // ExcelEditListHeader checks the same setting, so the heading and the data agree.
                exlParamExcelFile.Write4(intParamRowIndex, 9, MyParse.TO_Char(dtrParamKumiwakeRowInf["KOJINSYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
            }

            // 所属
            if (IniCov.Visible_Syozoku == true)
            {
                // When the kana setting is on and the kana is not empty, the affiliation name gets
                // the kana in parentheses.
                string strSyozokumei = MyParse.TO_Char(dtrParamKumiwakeRowInf["SYOZOKUMEI"]);
                if (IniCov.Visible_SyozokuKana)
                {
                    string strSyozokuKana = MyParse.TO_Char(dtrParamKumiwakeRowInf["SYOZOKUKANA"]);
                    if (!strSyozokuKana.Equals(string.Empty))
                    {
                        // Example: the name "ABC" with kana "ｴｰﾋﾞｰｼｰ" is written as
                        // "ABC(ｴｰﾋﾞｰｼｰ)".
                        strSyozokumei = string.Format("{0}({1})", strSyozokumei, strSyozokuKana);
                    }
                }
                exlParamExcelFile.Write4(intParamRowIndex, 11, strSyozokumei, Excel.XlHAlign.xlHAlignLeft);
            }

            //資格記録
            exlParamExcelFile.Write4(intParamRowIndex, 13, XmlCov.Write_Kiroku(MyParse.TO_Decimal(dtrParamKumiwakeRowInf["KIROKU"]), MyParse.TO_Int(dtrParamKumiwakeRowInf["KIROKUFLG"])), Excel.XlHAlign.xlHAlignRight);
            //Rnk
            exlParamExcelFile.Write4(intParamRowIndex, 15, MyParse.TO_Char(dtrParamKumiwakeRowInf["RANK"]), Excel.XlHAlign.xlHAlignRight);

            //2013.09.10.備考情報を挿入.
            string strBiko = MyParse.TO_Char(dtrParamKumiwakeRowInf["BIKO"]);

            // Remarks are written only when present. Each comma-separated code is also recorded
            // for the footer legend that Execute builds afterwards.
            if (!string.IsNullOrEmpty(strBiko))
            {
                //備考を分割
                string[] arrBiko = strBiko.Split(',');
                foreach (string biko1 in arrBiko)
                {
                    if (m_HanreiCommnetList.Contains(biko1) == false)
                    {
                        // The Contains check keeps each code once in the list. Example: rows with
                        // "A,B" and then "B" leave A and B.
                        m_HanreiCommnetList.Add(biko1);
                    }
                }

                // Writes the whole remark string, not the split parts, then calls TextFit on that
                // cell.
                exlParamExcelFile.Write4(intParamRowIndex, COLUMN_END_INDEX, strBiko, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intParamRowIndex, COLUMN_END_INDEX);
            }
        }

        /// <summary>
        /// 組単位でのインク線を引いて、見出しを表示.
        /// </summary>
        /// <param name="intParamRowIndex">行.</param>
        /// <param name="intParamKumiNo">対象組.</param>
        /// <param name="exlParamExcelFile">対象EXCELファイル.</param>
        private void ExcelEditListHeader(ref int intParamRowIndex, int intParamKumiNo, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // When KumiVisible is on, writes the group name built from the tournament, event, sub,
            // round and group number. When it is off, that row stays empty but still takes up
            // space.
            if (this.KumiVisible)
            {
                //組名称を作成.
                bool kirokukbn = false;
                string kumiMei = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat(this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo, this.ValueRoundNO, intParamKumiNo, out kirokukbn);
                exlParamExcelFile.Write(intParamRowIndex, 1, kumiMei, 11, true);
            }

            //組名称のすぐ下にタイトルを表示するように変更。EXCELの高さを計算。
            Common.Xls.ExcelWriteFormat myRowFomat = new Common.Xls.ExcelWriteFormat();
            // Centers both the group-name row and the header row vertically at height 15.
            myRowFomat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myRowFomat);
            // Because the index is passed by ref, the caller is left pointing at the column header
            // row.
            intParamRowIndex = intParamRowIndex + 1;

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, myRowFomat);

            // The header columns line up with the columns WriteRow writes, from lane in column 1
            // to remarks in COLUMN_END_INDEX.
            exlParamExcelFile.Write4(intParamRowIndex, 1, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            // The location and affiliation headings follow the same IniCov visibility settings
            // that WriteRow uses.
            if (IniCov.Visible_Syozokuchi == true)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            if (IniCov.Visible_Syozoku == true)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);
            }

            // Column 13 shows the qualifying-record heading, or the total-score heading when
            // m_KonseiLastSyumokuFLG is true.
            string strNenrei = "資格記録";
            if (m_KonseiLastSyumokuFLG == true)
            {
                strNenrei = "総合得点";
            }
            exlParamExcelFile.Write4(intParamRowIndex, 13, strNenrei, Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 15, "Rnk", Excel.XlHAlign.xlHAlignRight);
            //2013.09.11.備考情報を挿入.
            exlParamExcelFile.Write4(intParamRowIndex, COLUMN_END_INDEX, "備考", Excel.XlHAlign.xlHAlignRight);
            // Draws a line under the header row from column 1 to column 17.
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, COLUMN_END_INDEX);
        }

        /// <summary>
        /// レーンの出力
        /// </summary>
        /// <param name="intParamRowIndex">エクセルファイルの行インデックス</param>
        /// <param name="exlParamExcelFile">対象エクセルファイル</param>
        protected void WriteLane(int intParamLane_Start, int intParamLaneSuu, int intParamRowIndex, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Starts one row below the given row and covers XmlCov.KoteiRow rows, numbering them
            // from intParamLane_Start.
            intParamRowIndex++;
            int polCnt = intParamLane_Start;

            for (int polI = 0; polI < XmlCov.KoteiRow; polI++)
            {
                // Only the first intParamLaneSuu rows get a number, and the rest stay blank.
                // Example: start 1, count 8 and KoteiRow 9 write 1 to 8 and leave the ninth row
                // empty.
                if (polI < intParamLaneSuu)
                {
                    exlParamExcelFile.Write(intParamRowIndex, 1, polCnt.ToString());
                }
                intParamRowIndex++;
                polCnt++;
            }
        }

        /// <summary>
        /// 備考情報を格納し、重複を行わないようにするリストです。
        /// </summary>
        List<string> m_HanreiCommnetList = new List<string>();

    }

}
