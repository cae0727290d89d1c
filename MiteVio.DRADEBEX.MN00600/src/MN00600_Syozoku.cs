/*
 * Runs the affiliation tab, where cmbSyozokuKind chooses between the affiliation list (index 0)
 * and the affiliation-area list (index 1). Changing the kind swaps which grid is visible and
 * refills it through DisplaySyozokuGrid. That method queries competitor and team counts per
 * affiliation or per area and writes them into the grid, reusing existing rows. Printing reads the
 * code from the first cell of each selected row in the chosen kind's grid, sorts the codes and
 * passes them as a one-column table to that kind's print class, together with the Excel mode flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;

using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Printing;

using DBParam = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

using PrimaryGears = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;

using BaseInfo = MiteVio.DRADEBEX.UtilityEfml.BaseInfo;
using MakeExcelIF = MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass;



namespace MiteVio.DRADEBEX.MN00600
{
    public partial class MN00600
    {
        /// <summary>
        /// 所属選手一覧Excel印刷
        /// </summary>
        private void ExecuteExcelPrintSyozoku(BaseInfo.prFlgItem flg)
        {
            try
            {
                // Kind 0 prints from the affiliation grid. An empty grid returns silently, and an
                // empty selection gives a warning.
                if (this.cmbSyozokuKind.SelectedIndex == 0)
                {
                    if (this.dataGridSyozoku.Rows.Count == 0)
                    {
                        return;
                    }
                    // 選択行の所属コードを集める
                    List<int> selectedSzkNo = new List<int>();
                    foreach (DataGridViewRow dvr in this.dataGridSyozoku.SelectedRows)
                    {
                        // Column 0 holds SYOZOKUNO, as written by DisplaySyozokuGrid.
                        selectedSzkNo.Add(Convert.ToInt32(dvr.Cells[0].Value));
                    }
                    if (selectedSzkNo.Count == 0)
                    {
                        PrimaryGears.ShowWarning("MN00600_MSG00", "選択行がありません。");
                        return;
                    }
                    // 所属ｺｰﾄﾞ順で並び替える
                    selectedSzkNo.Sort(delegate(int x, int y) { return x - y; });

                    // Codes are sorted in ascending order before the table is built, so 12, 3 and
                    // 7 selected in any order become rows 3, 7 and 12 in a single SYOZOKUNO
                    // column.
                    DataTable dtSyozoku = new DataTable();
                    dtSyozoku.Columns.Add(new DataColumn("SYOZOKUNO"));
                    foreach (int iSzkNo in selectedSzkNo)
                    {
                        dtSyozoku.Rows.Add(new object[] { iSzkNo });
                    }
                    DataSet dsPrint = new DataSet();
                    dsPrint.Tables.Add(dtSyozoku);
                    // The print class receives the competition number, the Excel mode flag and the
                    // code table.
                    C062401 C0624A = new C062401();
                    C0624A.TAIKAINO = this._taikaino;
                    C0624A.prflg = flg;
                    C0624A.ResultSet = dsPrint;
                    MakeExcelIF makeexcel = new MakeExcelIF();
                    makeexcel.Output(C0624A);
                    return;
                }

                // Kind 1 repeats the same steps on the area grid, with SYOZOKUTINO codes and
                // C062402.
                if (this.cmbSyozokuKind.SelectedIndex == 1)
                {
                    if (this.dataGridKojinSyozokuti.Rows.Count == 0)
                    {
                        return;
                    }
                    // 選択行の所属地コードを集める
                    List<int> selectedSyzoktiNo = new List<int>();
                    foreach (DataGridViewRow dvr in this.dataGridKojinSyozokuti.SelectedRows)
                    {
                        // Column 0 of the area grid holds SYOZOKUTINO.
                        selectedSyzoktiNo.Add(Convert.ToInt32(dvr.Cells[0].Value));
                    }
                    if (selectedSyzoktiNo.Count == 0)
                    {
                        PrimaryGears.ShowWarning("MN00600_MSG00", "選択行がありません。");
                        return;
                    }
                    // 所属地ｺｰﾄﾞ順で並び替える
                    selectedSyzoktiNo.Sort(delegate(int x, int y) { return x - y; });

                    DataTable dtSyozokuti = new DataTable();
                    dtSyozokuti.Columns.Add(new DataColumn("SYOZOKUTINO"));
                    foreach (int iSyzoktiNo in selectedSyzoktiNo)
                    {
                        dtSyozokuti.Rows.Add(new object[] { iSyzoktiNo });
                    }
                    DataSet dsPrint = new DataSet();
                    dsPrint.Tables.Add(dtSyozokuti);
                    C062402 C0624A = new C062402();
                    C0624A.TAIKAINO = this._taikaino;
                    C0624A.prflg = flg;
                    C0624A.ResultSet = dsPrint;
                    MakeExcelIF makeexcel = new MakeExcelIF();
                    makeexcel.Output(C0624A);
                    return;
                }
            }
            catch (Exception e)
            {
                // Errors, such as a first cell that does not convert to an integer, are logged and
                // not shown.
                LogSender.SendTraceLog(TraceType.Error, e);
            }
        }

        /// <summary>
        /// 所属地一覧表示切替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSyozokuKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 所属一覧選択時
                if (this.cmbSyozokuKind.SelectedIndex == 0)
                {
                    // Only the grid for the chosen kind is visible. The grid data is refreshed by
                    // DisplaySyozokuGrid on reload, tab change or kind change.
                    this.dataGridSyozoku.Visible = true;
                    this.dataGridKojinSyozokuti.Visible = false;
                }

                // 所属地一覧選択時
                if (this.cmbSyozokuKind.SelectedIndex == 1)
                {
                    this.dataGridKojinSyozokuti.Visible = true;
                    this.dataGridSyozoku.Visible = false;
                }

                // The newly shown grid is refilled at once, so it does not keep counts from an
                // earlier load.
                this.DisplaySyozokuGrid();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 所属・所属地一覧表を表示する。
        /// </summary>
        private void DisplaySyozokuGrid()
        {
            try
            {
                // Only the grid for the selected kind is queried. With no kind selected, nothing
                // is loaded.
                if (this.cmbSyozokuKind.SelectedIndex == 0)
                {
                    #region 所属一覧表
                    DBParam.SQL_SEL0205Parameters sel0205params = new DBParam.SQL_SEL0205Parameters();
                    sel0205params.TAIKAINO = this._taikaino;
                    // Each result row describes one affiliation, with individual and team counts
                    // for men, women and the total.
                    DBParam.SQL_SEL0205 sql = CompetitionManagement.ExecuteSQL_SEL0205(sel0205params);

                    // Rows beyond the new result count are removed from the end and the rest are
                    // overwritten, so grid row i matches result i.
                    if (this.dataGridSyozoku.Rows.Count > sql.Items.Length)
                    {
                        for (int i = this.dataGridSyozoku.Rows.Count - 1; i >= sql.Items.Length; i--)
                        {
                            this.dataGridSyozoku.Rows.RemoveAt(i);
                        }
                    }

                    List<DBParam.SQL_SEL0205Unit> unitlist = new List<DBParam.SQL_SEL0205Unit>();
                    unitlist.AddRange(sql.Items);

                    int row = 0;
                    foreach (DBParam.SQL_SEL0205Unit unit in unitlist)
                    {
                        List<object> values = new List<object>();

                        // The twelve values follow the designer column order: code, name, kana,
                        // formal name, short name and area name, then individual and team counts
                        // for men, women and the total.
                        values.Add(unit.SYOZOKUNO);
                        values.Add(unit.SYOZOKUMEI);
                        values.Add(unit.SYOZOKUKANA);
                        values.Add(unit.SYOZOKUSEISIKI);
                        values.Add(unit.SYOZOKURYAKU);
                        values.Add(unit.SYOZOKUTIMEI);

                        values.Add(unit.KOJIN_DANSHI_CNT);
                        values.Add(unit.KOJIN_JOSHI_CNT);
                        values.Add(unit.KOJIN_GOKEI_CNT);
                        values.Add(unit.TEAM_DANSHI_CNT);
                        values.Add(unit.TEAM_JOSHI_CNT);
                        values.Add(unit.TEAM_GOKEI_CNT);

                        if (row < this.dataGridSyozoku.Rows.Count)
                        {
                            this.dataGridSyozoku.Rows[row].SetValues(values.ToArray());
                        }
                        else
                        {
                            this.dataGridSyozoku.Rows.Add(values.ToArray());
                        }

                        row++;
                    }
                    #endregion
                }

                if (this.cmbSyozokuKind.SelectedIndex == 1)
                {
                    #region 所属地一覧表
                    DBParam.SQL_SEL0c10Parameters sel0c10Params = new DBParam.SQL_SEL0c10Parameters();
                    sel0c10Params.TAIKAINO = this._taikaino;
                    // Each result row describes one area, with the same individual and team
                    // counts.
                    DBParam.SQL_SEL0c10 sql = Printing.ExecuteSQL_SEL0c10(sel0c10Params);

                    // The same trimming and reuse as the affiliation grid keeps row i matching
                    // result i.
                    if (this.dataGridKojinSyozokuti.Rows.Count > sql.Items.Length)
                    {
                        for (int i = this.dataGridKojinSyozokuti.Rows.Count - 1; i >= sql.Items.Length; i--)
                        {
                            this.dataGridKojinSyozokuti.Rows.RemoveAt(i);
                        }
                    }

                    List<DBParam.SQL_SEL0c10Unit> unitlist = new List<DBParam.SQL_SEL0c10Unit>();
                    unitlist.AddRange(sql.Items);

                    int row = 0;
                    foreach (DBParam.SQL_SEL0c10Unit unit in unitlist)
                    {
                        List<object> values = new List<object>();

                        // The nine values follow the column order: area code, name and kana, then
                        // individual and team counts for men, women and the total; the last three
                        // columns are headed as team counts.
                        values.Add(unit.SYOZOKUTINO);
                        values.Add(unit.SYOZOKUTIMEI);
                        values.Add(unit.SYOZOKUTIKANA);

                        values.Add(unit.KOJIN_DANSHI_CNT);
                        values.Add(unit.KOJIN_JYOSHI_CNT);
                        values.Add(unit.KOJIN_GOKEI_CNT);

                        values.Add(unit.TEAM_DANSHI_CNT);
                        values.Add(unit.TEAM_JOSHI_CNT);
                        values.Add(unit.TEAM_GOKEI_CNT);

                        if (row < this.dataGridKojinSyozokuti.Rows.Count)
                        {
                            this.dataGridKojinSyozokuti.Rows[row].SetValues(values.ToArray());
                        }
                        else
                        {
                            this.dataGridKojinSyozokuti.Rows.Add(values.ToArray());
                        }

                        row++;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the grid keeps whatever rows it already had.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
    }
}
