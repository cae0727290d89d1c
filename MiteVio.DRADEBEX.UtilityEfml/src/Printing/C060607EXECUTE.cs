/*
 * Builds Excel program-list sheets from a competitor query, one sheet per run of adjacent rows
 * that share ROUNDNO and KUMINO. EXECUTE loads the sorted and filtered competitor rows and a
 * second result set, then branches on PrintingFormFLG. Competition puts every group into one
 * workbook, Calendar opens one workbook per round, and AllProgramResult appends sheets to a
 * workbook at AllProgramResultSavePath. Every group writer takes the row index by ref and moves it
 * past the rows it consumed, which is what lets the outer while loops end. m_exlExcelFile holds
 * the workbook for the current job, and m_HanreiCommnetList collects comment strings that later
 * feed the sheet footers.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    using CoreGadgets.DataAccess.QueryEvaluators;
    using CoreGadgets.DataAccess;
    using Common;
    using Common.Xml;
    using Common.Xls;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;

    /// <summary>
    /// Set OutputForm, then call EXECUTE; the constructor sets KonseiFLG before any output is
    /// produced.
    /// </summary>
    internal class C060607EXECUTE : BaseExecute
    {
        // Fields
        protected RecordingUnits RecordingUnits;
        /// <summary>
        /// Holds the workbook of the running job; each Execute* method sets it, and it is null
        /// again after EndJob or after a failure.
        /// </summary>
        private ExcelExClass m_exlExcelFile;
        /// <summary>
        /// Raw BIKOU text from the SELb724 lookup; GetShumokuMasterInf splits it on ';' into the
        /// two fields below and m_blnFSSankouKiroku.
        /// </summary>
        private string m_strShumokuMaster_Bikou = string.Empty;
        private string m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
        private string m_strShumokuMaster_Bikou_Sankaten = string.Empty;
        /// <summary>
        /// Rightmost sheet column (16) used for print areas; each group writer sets it again before
        /// writing.
        /// </summary>
        protected int ExcelRightEndCol;
        /// <summary>
        /// Layout switch, refreshed for every group by SetShougakuseiCombinedMode. When true the
        /// sheet has two attempt columns and puts its record, score, rank and comment columns at
        /// 9/11/13/15; when false it has three attempts, with those columns at 11/13/15/16.
        /// </summary>
        private bool m_blnIsShougakuseiCombineKyougi;
        /// <summary>
        /// True only when the third ';' part of BIKOU is exactly "1".
        /// </summary>
        private bool m_blnFSSankouKiroku;
        /// <summary>
        /// Distinct comment pieces gathered by OutputKonsei; ExecuteKUMI checks it when building
        /// the footer. Nothing in this class clears it, so a piece seen in one group still counts
        /// for every later group and workbook of the same instance.
        /// </summary>
        private List<string> m_HanreiCommnetList = new List<string>();

        // Properties
        internal BaseInfo.PrintingForm OutputForm
        {
            set
            {
                this.PrintingFormFLG = value;
            }
        }
        /// <summary>
        /// Returns the competitor rows in print order. The grouping loops treat each run of
        /// adjacent rows with equal ROUNDNO and KUMINO as one group, so that order decides how rows
        /// are grouped.
        /// </summary>
        protected DataView SQLJump()
        {
            // This must come first, because SyumokuKbn feeds the sort below and later
            // SetPageBreakLine.
            SQL_Kyogimei(out this.SyumokuKbn, out this.KirokuKbn);

            SQL_SELa716Parameters parameters = new SQL_SELa716Parameters();
            {
                parameters.TAIKAINO = this.ValueTAIKAINO;
                parameters.KYOGINO = this.ValueKYOGINO;
                parameters.SUBNO = this.ValueSubNo;
            }
            SQL_SELa716 source = PrintForPrinting.ExecuteSQL_SELa716(parameters);
            ResultSort sort = new ResultSort(this.ValueSortID);
            // Sorts according to ValueSortID and SyumokuKbn, then narrows the result with
            // ValueRowFilter0.
            DataView view = sort.PrintProgramListSort(this.SyumokuKbn, source.ResultSet.Tables[0]);
            view.RowFilter = this.ValueRowFilter0;
            return view;
        }
        /// <summary>
        /// Runs SELa70e for the same tournament, event and sub number and returns its rows unsorted
        /// and unfiltered. Each group writer passes the view down to OutputKonsei.
        /// </summary>
        protected DataView SQLSigi()
        {
            SQL_SELa70eParameters parameters = new SQL_SELa70eParameters();
            {
                parameters.TAIKAINO = this.ValueTAIKAINO;
                parameters.KYOGINO = this.ValueKYOGINO;
                parameters.SUBNO = this.ValueSubNo;
            }
            SQL_SELa70e source = PrintForPrinting.ExecuteSQL_SELa70e(parameters);
            DataView viewParamShigiInf = new DataView(source.ResultSet.Tables[0]);
            return viewParamShigiInf;
        }
        #region コンストラクタ・メソッド
        internal C060607EXECUTE() : base()
        {
            this.KonseiFLG = true;
        }

        /// <summary>
        /// Loads data in a fixed order: competitor rows, the comment sort list that ExecuteKUMI
        /// uses for footers, then the second view. An empty competitor view, or a print form not
        /// listed in the switch, opens no workbook.
        /// </summary>
        internal void EXECUTE()
        {
            this.RecordingUnits = new RecordingUnits();
            DataView dtvParamKyougishaInf = this.SQLJump();
            this.m_BikoCommentSortList = this.GetBikoCommentSortList();
            DataView dtvParamShigiInf = this.SQLSigi();
            if (dtvParamKyougishaInf.Count > 0)
            {
                int intParamShoriKensuu = 0;
                switch (this.PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Competition:
                        {
                            this.ExecuteAll(dtvParamKyougishaInf, dtvParamShigiInf);
                            break;
                        }
                    case BaseInfo.PrintingForm.Calendar:
                        {
                            // Each ExecuteRound call opens one workbook and consumes exactly one
                            // round; rows with ROUNDNO 1,1,2 give two workbooks.
                            while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                            {
                                this.ExecuteRound(dtvParamKyougishaInf, ref intParamShoriKensuu, dtvParamShigiInf);
                            }
                            break;
                        }
                    case BaseInfo.PrintingForm.AllProgramResult:
                        {
                            this.ExecuteAllProgramResult(dtvParamKyougishaInf, dtvParamShigiInf);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                this.m_exlExcelFile = null;
            }
            this.RecordingUnits = null;
        }

        /// <summary>
        /// Opens the existing file at AllProgramResultSavePath/AllProgramResultFileName, used as
        /// both template and output, and appends one sheet per group copied from sheet 25.
        /// </summary>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                string Out = Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);
                this.m_exlExcelFile = new ExcelExClass(this.ValueOutputFlg, Out, Out);
                this.m_exlExcelFile.Open();

                int index = 0;
                while (index < dtvParamKyougishaInf.Count)
                {
                    this.ExecuteKUMI_forAllOutput(dtvParamKyougishaInf, ref index, this.m_exlExcelFile, dtvParamShigiInf);
                }
                if (this.ValueAllProgramResultOutputLast)
                {
                    // Counts down from 28 to 1, so each deletion leaves the lower indexes still to
                    // be deleted where they were.
                    for (int i = 28; i > 0; i += -1)
                    {
                        this.m_exlExcelFile.DeleteSheet(i);
                    }
                }
                this.m_exlExcelFile.AllSheetPrintOn();
                this.m_exlExcelFile.EndJob(this.ValueCyohyoID);
                this.m_exlExcelFile = null;
            }
            catch
            {
                // Disposes the half-written workbook and clears the field, then rethrows the same
                // exception.
                if (this.m_exlExcelFile != null)
                {
                    this.m_exlExcelFile.Dispose();
                    this.m_exlExcelFile = null;
                }
                throw;
            }
        }

        /// <summary>
        /// Writes every group into one workbook built from the template. Each group becomes a copy
        /// of sheet 1.
        /// </summary>
        private void ExecuteAll(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                int KyogiNo;
                int SubNo;
                string strPath = string.Empty;
                // A save path is built only for a visible Excel run with a configured folder;
                // otherwise strPath stays empty.
                if ((this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible) && !string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                {
                    string fn = this.SQL_Kyogimei(out KyogiNo, out SubNo);
                    fn = this.GetFileNameForKyougiPrint();
                    // SheetMeiCheck may change the name in place before the suffix and extension
                    // are added.
                    this.SheetMeiCheck(ref fn);
                    fn = fn + "_プログラムリスト.xls";
                    strPath = Path.Combine(this.ValueExcelOutputSavePath, fn);
                }
                this.m_exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\Printing\060607プログラムリスト（混成投てき）.xls"), strPath);
                this.m_exlExcelFile.Open();
                int index = 0;
                while (index < dtvParamKyougishaInf.Count)
                {
                    this.ExecuteKUMI(dtvParamKyougishaInf, ref index, this.m_exlExcelFile, dtvParamShigiInf);
                }
                // Removes sheet 1, the template that every group sheet was copied from.
                this.m_exlExcelFile.DeleteSheet(1);
                this.m_exlExcelFile.AllSheetPrintOn();
                this.m_exlExcelFile.EndJob(this.ValueCyohyoID);
                this.m_exlExcelFile = null;
            }
            catch
            {
                if (this.m_exlExcelFile != null)
                {
                    this.m_exlExcelFile.Dispose();
                    this.m_exlExcelFile = null;
                }
                throw;
            }
        }

        /// <summary>
        /// Opens one workbook and fills it with the groups of the round at the current index. It
        /// stops at the first row with a different ROUNDNO and leaves the index there for EXECUTE's
        /// next call.
        /// </summary>
        private void ExecuteRound(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, DataView dtvParamShigiInf)
        {
            try
            {
                this.m_exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\Printing\060607プログラムリスト（混成投てき）.xls"), this.GetOutPath(@"\Printing\060607プログラムリスト（混成投てき）.xls"));
                this.m_exlExcelFile.Open();

                int intRound = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    int intRoundAfter = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                    if (intRoundAfter != intRound)
                    {
                        break;
                    }
                    this.ExecuteKUMI(dtvParamKyougishaInf, ref intParamShoriKensuu, this.m_exlExcelFile, dtvParamShigiInf);
                }
                this.m_exlExcelFile.DeleteSheet(1);
                this.m_exlExcelFile.AllSheetPrintOn();
                this.m_exlExcelFile.EndJob(this.ValueCyohyoID);
                this.m_exlExcelFile = null;
            }
            catch
            {
                if (this.m_exlExcelFile != null)
                {
                    this.m_exlExcelFile.Dispose();
                    this.m_exlExcelFile = null;
                }
                throw;
            }
        }

        /// <summary>
        /// Same row layout as ExecuteKUMI, but it copies sheet 25, names the sheet from KYOGINO,
        /// SubNo, the kumi number and the event name, and sets no footer.
        /// </summary>
        private void ExecuteKUMI_forAllOutput(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            DataRow dr = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int round = MyParse.TO_Int(dr["ROUNDNO"]);
            string strParamRoundMei = MyParse.TO_Char(dr["ROUNDMEI"]);
            int kumi = MyParse.TO_Int(dr["KUMINO"]);
            int intSheets = 0;

            // SheetCopy returns the index of the new sheet; selecting it sends the writes below to
            // that sheet.
            intSheets = exlParamExcelFile.SheetCopy(25);
            exlParamExcelFile.SheetsSelect(intSheets);
            this.ExcelRightEndCol = 16;
            // Output_Header3 returns the last header row. The next row gets height 15 and the one
            // after it height 6, and OutputROUNDKUMI starts below them. With a header ending at
            // row 5: spacers at 6–7, group row 8, column headers 9, first competitor at 10–11.
            int cuts = this.Output_Header3(ExcelRightEndCol, exlParamExcelFile);
            int intParamExcelRowIndex = cuts;
            intParamExcelRowIndex++;
            ExcelWriteFormat styleNormal = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, styleNormal);
            intParamExcelRowIndex++;
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6, styleNormal);
            string RoundKumiMei = this.OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intParamExcelRowIndex, dtvParamShigiInf);
            int intKyogino;
            int intSubno2;
            string strcell2 = this.SQL_Kyogimei(out intKyogino, out intSubno2);
            exlParamExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + ValueSubNo.ToString() + "_" + kumi.ToString() + "_" + strcell2);
            // cuts becomes the first competitor row (5 + 5 = 10 in the example). The row index
            // steps back one, to the last row written (9 + 2N for N competitors, or 33 for the
            // blank layout).
            cuts = cuts + 5;
            intParamExcelRowIndex--;
            exlParamExcelFile.SetPrintArea(1, cuts - 1, cuts, 1, intParamExcelRowIndex, this.ExcelRightEndCol);
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, cuts, intParamExcelRowIndex);
        }

        /// <summary>
        /// Writes one group onto a new copy of template sheet 1 and advances the shared row index
        /// past that group. It then names the sheet, sets the footer and sets the print area.
        /// </summary>
        private void ExecuteKUMI(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            DataRow dr = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            
            int round = MyParse.TO_Int(dr["ROUNDNO"]);
            string strParamRoundMei = MyParse.TO_Char(dr["ROUNDMEI"]);
            int kumi = MyParse.TO_Int(dr["KUMINO"]);
            // The new sheet is selected before anything is written, so the writes below land on
            // the copy and not on the template.
            int intSheets = exlParamExcelFile.SheetCopy(1);
            
            this.ExcelRightEndCol = 16;
            exlParamExcelFile.SheetsSelect(intSheets);
            int cuts = this.Output_Header3(this.ExcelRightEndCol, exlParamExcelFile);
            
            int intParamExcelRowIndex = cuts;
            intParamExcelRowIndex++;

            ExcelWriteFormat styleNormal = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, styleNormal);
            intParamExcelRowIndex++;
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6, styleNormal);
            string RoundKumiMei = this.OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intParamExcelRowIndex, dtvParamShigiInf);

            // Competition sheets are named from the round and m_KumiMeiForSheetMei, Calendar
            // sheets from m_KumiMeiForSheetMei alone; any other form keeps the copy's default
            // name.
            switch (this.PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Competition:
                    {
                        exlParamExcelFile.SetSheetMei("R{0}_{1}", round.ToString(), this.m_KumiMeiForSheetMei);
                        break;
                    }
                case BaseInfo.PrintingForm.Calendar:
                    {
                        exlParamExcelFile.SetSheetMei("{0}", this.m_KumiMeiForSheetMei);
                        break;
                    }
            }

            string yellowCardComment = string.Empty;

            // Only entries equal to CS_YELLOW_CARD_COMMENT_DISP that OutputKonsei has already
            // recorded count. The first match adds the prefixed legend label, and each further
            // duplicate adds only another legend item.
            foreach (string s in m_BikoCommentSortList)
            {
                if (s.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(s))
                {
                    if (string.IsNullOrEmpty(yellowCardComment))
                    {
                        yellowCardComment += "&07凡例\u3000(YC)：警告累積1回";
                    }
                    else
                    {
                        yellowCardComment += "\u3000(YC)：警告累積1回";
                    }
                }
            }

            // Sheets with no matching entry keep whatever left footer the template has.
            if (!string.IsNullOrEmpty(yellowCardComment))
            {
                exlParamExcelFile.PageLeftFooder(yellowCardComment);
            }
            // Same row arithmetic as in ExecuteKUMI_forAllOutput: header end + 5 is the first
            // competitor row, and the decremented index is the last row written.
            cuts = cuts + 5;
            intParamExcelRowIndex--;
            exlParamExcelFile.SetPrintArea(1, cuts - 1, cuts, 1, intParamExcelRowIndex, this.ExcelRightEndCol);
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, cuts, intParamExcelRowIndex);
        }

        /// <summary>
        /// Writes the group row, the column-header row and then the competitor rows, moving both
        /// indexes. It always returns an empty string.
        /// </summary>
        private string OutputROUNDKUMI(ref int intParamShoriKensuu, DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, DataView dtvParamShigiInf)
        {

            DataRow dr = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intRound = MyParse.TO_Int(dr["ROUNDNO"]);
            string strParamRoundMei = MyParse.TO_Char(dr["ROUNDMEI"]);
            int intKumi = MyParse.TO_Int(dr["KUMINO"]);
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            this.OutputKumi2(intRound, intKumi, intParamExcelRowIndex, 1, exlParamExcelFile);
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            // Must run before the header and competitor writers, since both branch on the flag it
            // sets. It runs one SELb724 query per group.
            this.SetShougakuseiCombinedMode();
            this.OutputKonseiHeader(intRound, intParamExcelRowIndex, exlParamExcelFile);
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            // When the first row's LANE parses to int.MinValue, the writer prints 12 numbered
            // blank pairs (24 rows) and consumes only that one row.
            if (MyParse.TO_Int(dr["LANE"]) == int.MinValue)
            {
                this.OutputMikumiwake(intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 24;
                intParamShoriKensuu = intParamShoriKensuu + 1;
            }
            else
            {
                // The first row always matches itself, so at least one row is consumed; this keeps
                // the callers' loops moving forward. Each competitor takes two sheet rows.
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    dr = dtvParamKyougishaInf[intParamShoriKensuu].Row;
                    int intNextRound = MyParse.TO_Int(dr["ROUNDNO"]);
                    int intNextKumi = MyParse.TO_Int(dr["KUMINO"]);
                    if (intRound != intNextRound || intKumi != intNextKumi)
                    {
                        break;
                    }
                    this.OutputKonsei(dr, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                    intParamShoriKensuu = intParamShoriKensuu + 1;
                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Writes a bold, 12-point, left-aligned round title built by RoundTitle from ROUNDMEI and
        /// TUKAKIROKU.
        /// </summary>
        protected void OutputTuka(DataRow dtrParamKyougishaInfRow, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat styleKekkaTitle = new ExcelWriteFormat();
            styleKekkaTitle.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            styleKekkaTitle.SetFontBold = true;
            styleKekkaTitle.SetFontSize = 12;
            string strRoundMei = MyParse.TO_Char(dtrParamKyougishaInfRow["ROUNDMEI"]);
            string strTimeKirokuKbn = MyParse.TO_Char(dtrParamKyougishaInfRow["TUKAKIROKU"]);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, this.RoundTitle(strRoundMei, 0, 0, 0, strTimeKirokuKbn, true), styleKekkaTitle);
        }

        /// <summary>
        /// Writes the column-header row at height 21. Column positions depend on
        /// m_blnIsShougakuseiCombineKyougi, as described on that field.
        /// </summary>
        private void OutputKonseiHeader(int intParamRoundNo, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat styleRowHeight = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, styleRowHeight);
            ExcelWriteFormat styleCenter = new ExcelWriteFormat();
            styleCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            ExcelWriteFormat styleLeft = new ExcelWriteFormat();
            styleLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "試順", styleCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "ﾅﾝﾊﾞｰ", styleCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "氏名", styleLeft);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "所属", styleLeft);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "1回目", styleCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 7, "2回目", styleCenter);
            if (this.m_blnIsShougakuseiCombineKyougi)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "記録", styleCenter);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 11, "得点", styleCenter);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 13, "順位", styleCenter);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 15, "ｺﾒﾝﾄ", styleCenter);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "3回目", styleCenter);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 11, "記録", styleCenter);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 13, "得点", styleCenter);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 15, "順位", styleCenter);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", styleCenter);
            }
            // The loop merges column pairs starting at 5. With a limit of 15 it merges 5–6 through
            // 13–14 and leaves 15 and 16 apart; with 16 it also merges 15–16, because there the
            // comment column spans both.
            int num = 15;
            if (this.m_blnIsShougakuseiCombineKyougi)
            {
                num = 0x10;
            }
            for (int i = 5; i < num; i += 2)
            {
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, i, intParamExcelRowIndex, i + 1);
            }
            // Borders all cells across columns 1 to 16 (0x10) whatever the layout.
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 0x10, ExcelExClass.MyLinePosition.All);
        }

        /// <summary>
        /// Draws 12 empty competitor slots of two rows each, numbered 1–12 in column 1 of the lower
        /// row, with the same merges as the header.
        /// </summary>
        private void OutputMikumiwake(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat styleNormal = new ExcelWriteFormat();
            styleNormal.SetFontSize = 8;
            int i = 1;
            while (true)
            {
                if (i >= 13)
                {
                    break;
                }
                int num2 = 15;
                if (this.m_blnIsShougakuseiCombineKyougi)
                {
                    num2 = 16;
                }
                for (int j = 5; j < num2; j += 2)
                {
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, j, intParamExcelRowIndex, j + 1);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, j, intParamExcelRowIndex + 1, j + 1);
                }
                styleNormal.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, Conversions.ToString(i), styleNormal);
                styleNormal.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, "m", styleNormal);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 7, "m", styleNormal);
                if (this.m_blnIsShougakuseiCombineKyougi)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 9, "m", styleNormal);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 9, "m", styleNormal);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 10, "m", styleNormal);
                }
                // Frames the two-row slot and draws its vertical lines across columns 1–16.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1, 0x10, ExcelExClass.MyLinePosition.FreamAndVertical);
                intParamExcelRowIndex += 2;
                i++;
            }
        }

        /// <summary>
        /// Fills rows r and r+1 for one competitor. The upper row holds kana and a second
        /// affiliation field in 7-point type; the lower row holds lane, number, name and
        /// affiliation in 8-point type.
        /// </summary>
        private void OutputKonsei(DataRow dtrParamKyougishaInfRow, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            ExcelWriteFormat styleNormal = new ExcelWriteFormat();
            styleNormal.SetFontSize = 8;
            ExcelWriteFormat styleNS0807S = new ExcelWriteFormat();
            styleNS0807S.SetFontSize = 7;
            ExcelWriteFormat styleCenter = new ExcelWriteFormat();
            styleCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1, 0x10, ExcelExClass.MyLinePosition.FreamAndVertical);
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"])), styleNormal);
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, this.Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInfRow["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInfRow["NUMBER2"])), styleNormal);
            string val = this.IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamKyougishaInfRow["GAKUNEN"]), MyParse.TO_Char(dtrParamKyougishaInfRow["SEINEN"]));

            // A non-empty result is split on commas, and each new piece is recorded in
            // m_HanreiCommnetList for the footer check. The whole string is added to the name
            // after a full-width space.
            string strHantei = this.GetBikoStrting(this.ValueKYOGINO, MyParse.TO_Int(dtrParamKyougishaInfRow["SUBNO"]), MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]),string.Empty, MyParse.TO_Char(dtrParamKyougishaInfRow["EXTEND8"]));
            if (!string.IsNullOrEmpty(strHantei))
            {
                string[] splitHantei = strHantei.Split(',');
                foreach (string s in splitHantei)
                {
                    if (!this.m_HanreiCommnetList.Contains(s))
                    {
                        this.m_HanreiCommnetList.Add(s);
                    }
                    
                }

                val = val + "　" + strHantei;
            }

            //write
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, val, styleNormal);
            exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 3);
            
            // The kana line is printed only when the profile setting is exactly "1".
            if (Utility.PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAKANA"]), styleNS0807S);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 3);
            }
            if (this.IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(dtrParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]), styleNS0807S);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
            }
            if (this.IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4, MyParse.TO_Char(dtrParamKyougishaInfRow["SYOZOKUMEI"]), styleNormal);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);
            }
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, "m", styleCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 7, "m", styleCenter);

            // The merges follow the header layout. "OP" for OPENFLG 1 goes in the rank column,
            // which is 13 in this layout and 15 in the other.
            if (this.m_blnIsShougakuseiCombineKyougi)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 9, "m", styleCenter);
                int intOpenFlag = MyParse.TO_Int(dtrParamKyougishaInfRow["OPENFLG"]);
                if (intOpenFlag == 1)
                {
                    exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 13, "OP", Excel.XlHAlign.xlHAlignCenter);
                }
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 5, intParamExcelRowIndex, 6);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 5, intParamExcelRowIndex + 1, 6);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 7, intParamExcelRowIndex, 8);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 7, intParamExcelRowIndex + 1, 8);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 9, intParamExcelRowIndex, 10);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 9, intParamExcelRowIndex + 1, 10);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 11, intParamExcelRowIndex, 12);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 11, intParamExcelRowIndex + 1, 12);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 13, intParamExcelRowIndex, 14);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 13, intParamExcelRowIndex + 1, 14);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 15, intParamExcelRowIndex, 0x10);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 15, intParamExcelRowIndex + 1, 0x10);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 9, "m", styleCenter);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 11, "m", styleCenter);
                int intOpenFlag = MyParse.TO_Int(dtrParamKyougishaInfRow["OPENFLG"]);
                if (intOpenFlag == 1)
                {
                    exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 15, "OP", Excel.XlHAlign.xlHAlignCenter);
                }
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 5, intParamExcelRowIndex, 6);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 5, intParamExcelRowIndex + 1, 6);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 7, intParamExcelRowIndex, 8);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 7, intParamExcelRowIndex + 1, 8);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 9, intParamExcelRowIndex, 10);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 9, intParamExcelRowIndex + 1, 10);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 11, intParamExcelRowIndex, 12);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 11, intParamExcelRowIndex + 1, 12);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 13, intParamExcelRowIndex, 14);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 13, intParamExcelRowIndex + 1, 14);
            }
            intParamExcelRowIndex = intParamExcelRowIndex + 2;
        }

        private void SetShougakuseiCombinedMode()
        {
            this.m_blnIsShougakuseiCombineKyougi = this.IsShougakuseiCombinedKyougi();
        }
        /// <summary>
        /// Returns true if either of the first two ';' parts of BIKOU is non-empty or the third
        /// part is "1". For example ";;1" gives true through the third part, and text with no ';'
        /// gives false.
        /// </summary>
        private bool IsShougakuseiCombinedKyougi()
        {
            bool retVal = false;
            this.GetShumokuMasterInf();
            if ((!this.m_strShumokuMaster_Bikou_Kagenchi.Equals(string.Empty) || !this.m_strShumokuMaster_Bikou_Sankaten.Equals(string.Empty)) || this.m_blnFSSankouKiroku)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Looks up BIKOU by tournament and event number only. When the query returns no row, the
        /// previous values stay in place; before any lookup they are empty strings and false.
        /// </summary>
        private void GetShumokuMasterInf()
        {
            SQL_SELb724Parameters parameters = new SQL_SELb724Parameters();
            {
                parameters.TAIKAINO = this.ValueTAIKAINO;
                parameters.KYOGINO = this.ValueKYOGINO;
            }
            SQL_SELb724 source = ResultRegistration.ExecuteSQL_SELb724(parameters);
            if (source.ResultSet.Tables[0].Rows.Count > 0)
            {
                // A DBNull BIKOU becomes an empty string here, so it behaves like text without
                // ';'.
                this.m_strShumokuMaster_Bikou = source.ResultSet.Tables[0].Rows[0]["BIKOU"].ToString();
                this.m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
                this.m_strShumokuMaster_Bikou_Sankaten = string.Empty;
                this.m_blnFSSankouKiroku = false;

                if (this.m_strShumokuMaster_Bikou.Contains(";"))
	            {
                    string[] strArr = this.m_strShumokuMaster_Bikou.Split(new char[]{';'});
                    this.m_strShumokuMaster_Bikou_Kagenchi = strArr[0];
                    if (strArr.Length > 1)
                    {
                        this.m_strShumokuMaster_Bikou_Sankaten = strArr[1];
                    }
                    if (strArr.Length > 2)
                    {
                        string strTmp = strArr[2];
                        if (strTmp.Length > 0)
                        {
                            // A third part other than "0" or "1" gives false. An empty third part
                            // leaves the false set by the reset above.
                            if (!strTmp.Equals("0") && !strTmp.Equals("1"))
                            {
                                this.m_blnFSSankouKiroku = false;
                            }
                            else
                            {
                                bool blnTmp = false;
                                if (strTmp.Equals("1"))
                                {
                                    blnTmp = true;
                                }
                                this.m_blnFSSankouKiroku = blnTmp;
                            }
                        }
                    }
	            }
                
            }
        }
        #endregion
    }
}
