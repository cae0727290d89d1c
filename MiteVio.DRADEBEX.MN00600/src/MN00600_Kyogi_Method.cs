/*
 * Builds the event tab from one query over the whole competition. Its rows are folded into one
 * entry per event and sub number, each with its rounds and a flag telling whether all of that
 * round's groups are completed. DisplayKyogiGrid writes one grid row per entry with up to six
 * round columns, then UpdateFilteringKyogi hides rows by category and sex and restripes the
 * visible ones. Row index and list index are kept equal throughout, and the hidden colKUnitData
 * cell carries the entry itself for SelRowToList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;

using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

using DBParam = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

using PrimaryGears = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;

namespace MiteVio.DRADEBEX.MN00600
{
    /// <summary>
    /// 帳票印刷画面
    /// </summary>
    public partial class MN00600
    {
        #region 競技別データグリッドの作成
        /// <summary>
        /// 競技別の情報を更新する
        /// </summary>
        private void UpdateClassListKyogi()
        {
            // Reads every group of the current competition. Rounds are added to an event in the
            // order the query first returns them.
            DBParam.SQL_SEL0c04Parameters selparam0c04 = new DBParam.SQL_SEL0c04Parameters();
            selparam0c04.TAIKAINO = this._taikaino;
            DBParam.SQL_SEL0c04 sql0c04 = Printing.ExecuteSQL_SEL0c04(selparam0c04);

            this._kyogiClassList.Clear();

            foreach (DBParam.SQL_SEL0c04Unit unit in sql0c04)
            {
                // An event is identified by KYOGINO and SUBNO together, so two sub events of one
                // event get separate rows.
                ClassDataUnitKyogi kyogi = this._kyogiClassList.Find(delegate(ClassDataUnitKyogi n)
                {
                    return ((n.KYOGINO == unit.KYOGINO) &&
                        (n.SUBNO == unit.SUBNO));
                });

                if (kyogi == null)
                {
                    // 新しい競技
                    kyogi = new ClassDataUnitKyogi(unit);
                    kyogi.AddDataUnitRound(unit.ROUNDNO, unit.ROUNDMEI, unit.KUMIWAKEFLG);
                    // A new round starts as completed only when its first group has a real state
                    // code equal to Completed; int.MinValue means no state.
                    kyogi.ROUNDLIST[kyogi.ROUNDLIST.Count - 1].ALLKYOGIFLG =
                        (unit.KYOGIFLG != int.MinValue) &&
                        (unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code);
                    this._kyogiClassList.Add(kyogi);
                }
                else
                {
                    int roundIndex = kyogi.ROUNDLIST.FindIndex(delegate(ClassDataUnitRound n)
                    {
                        return (n.ROUNDNO == unit.ROUNDNO);
                    });

                    if (roundIndex == -1)
                    {
                        // 新しいラウンド
                        kyogi.AddDataUnitRound(unit.ROUNDNO, unit.ROUNDMEI, unit.KUMIWAKEFLG);
                        kyogi.ROUNDLIST[kyogi.ROUNDLIST.Count - 1].ALLKYOGIFLG =
                            (unit.KYOGIFLG != int.MinValue) &&
                            (unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code);
                    }
                    else if (kyogi.ROUNDLIST[roundIndex].ALLKYOGIFLG)
                    {
                        // 全ての組が確定している場合のみ全済とする
                        kyogi.ROUNDLIST[roundIndex].ALLKYOGIFLG =
                            (unit.KYOGIFLG != int.MinValue) &&
                            (unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code);
                    }
                }
            }
        }

        /// <summary>
        /// 競技別の表のリフレッシュ
        /// </summary>
        private void DisplayKyogiGrid()
        {
            try
            {
                UpdateClassListKyogi();

                // Surplus rows are removed from the end and the rest are reused, keeping row i
                // equal to list entry i.
                if (this._kyogiClassList.Count < this.dataGridKyogi.Rows.Count)
                {
                    for (int i = this.dataGridKyogi.Rows.Count - 1; i >= this._kyogiClassList.Count; i--)
                    {
                        this.dataGridKyogi.Rows.RemoveAt(i);
                    }
                }

                int codeno = 1;
                for (int row = 0; row < this._kyogiClassList.Count; row++)
                {
                    List<object> values = new List<object>();

                    values.Add(codeno);
                    // The sub name is appended without a separator, unlike the calendar tab, which
                    // inserts a space.
                    values.Add(this._kyogiClassList[row].KYOGIMEI + this._kyogiClassList[row].SUBMEI);
                    values.Add(this._kyogiClassList[row].KYOGIKANA + this._kyogiClassList[row].SUBMEI);

                    // ラウンドは6列まで表示する
                    for (int round = 0; round < 6; round++)
                    {
                        // Rounds past the sixth get no column. A round whose groups are all
                        // completed is marked (全済).
                        if (round < this._kyogiClassList[row].ROUNDLIST.Count)
                        {
                            if (this._kyogiClassList[row].ROUNDLIST[round].ALLKYOGIFLG)
                            {
                                values.Add(this._kyogiClassList[row].ROUNDLIST[round].ROUNDMEI + "(全済)");
                            }
                            else
                            {
                                values.Add(this._kyogiClassList[row].ROUNDLIST[round].ROUNDMEI);
                            }
                        }
                        else
                        {
                            values.Add(string.Empty);
                        }
                    }

                    // An empty value fills the hidden group number column. The entry goes into
                    // colKUnitData, where SelRowToList reads it back.
                    values.Add(string.Empty);
                    values.Add(this._kyogiClassList[row]);

                    if (row < this.dataGridKyogi.Rows.Count)
                    {
                        this.dataGridKyogi.Rows[row].SetValues(values.ToArray());
                    }
                    else
                    {
                        this.dataGridKyogi.Rows.Add(values.ToArray());
                    }

                    codeno++;
                }

                this.UpdateFilteringKyogi();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 競技別のフィルタリングを更新する
        /// </summary>
        private void UpdateFilteringKyogi()
        {
            // Works like the calendar filter but without the record sheet rule: the category comes
            // from the checked button's Tag, then the sex filter applies.
            string category = string.Empty;
            if (this.radioButtonKTrack.Checked)
            {
                category = this.radioButtonKTrack.Tag as string;
            }
            else if (this.radioButtonKJump.Checked)
            {
                category = this.radioButtonKJump.Tag as string;
            }
            else if (this.radioButtonKThrow.Checked)
            {
                category = this.radioButtonKThrow.Tag as string;
            }
            else if (this.radioButtonKRoad.Checked)
            {
                category = this.radioButtonKRoad.Tag as string;
            }

            int sexes = 0;
            if (this.comboBoxKSexes.SelectedIndex == 1)
            {
                sexes = GenericCodeMap.GroupOf("Sexes")["Male"].Code;
            }
            else if (this.comboBoxKSexes.SelectedIndex == 2)
            {
                sexes = GenericCodeMap.GroupOf("Sexes")["Female"].Code;
            }

            AthleticEventValue[] valueinCategory = AthleticEventMap.GetValuesOfCategory(category);

            foreach (DataGridViewRow dvr in this.dataGridKyogi.Rows)
            {
                ClassDataUnitKyogi dataUnit = this.GetCurrentClassKyogi(dvr.Index);
                // If the grid has more rows than the list, the loop stops here and the rows are
                // not restriped.
                if (dataUnit == null)
                {
                    return;
                }

                dvr.Visible = (valueinCategory.Length > 0) ?
                    Array.Exists<AthleticEventValue>(valueinCategory, value =>
                        (value.Code == dataUnit.SYUMOKUKUBUN || value.Code == dataUnit.SUBSYUMOKUKUBUN) &&
                        (sexes == 0 || sexes == dataUnit.SEIBETUNO)) :
                    (sexes == 0 || sexes == dataUnit.SEIBETUNO);
            }

            this.CheckRowBackgroundColorsKyogi();
        }

        /// <summary>
        /// 競技別の行の背景色を変更する
        /// </summary>
        private void CheckRowBackgroundColorsKyogi()
        {
            // Counts only visible rows, so the stripes stay regular after filtering.
            int rowno = 0;
            foreach (DataGridViewRow dvr in this.dataGridKyogi.Rows)
            {
                if (dvr.Visible)
                {
                    if (rowno % 2 == 0)
                    {
                        dvr.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                    }
                    else
                    {
                        dvr.DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                    }
                    rowno++;
                }
            }
        }

        /// <summary>
        /// 競技別の指定されたインデックスの項目を返す
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private ClassDataUnitKyogi GetCurrentClassKyogi(int index)
        {
            // Returns null for any index outside the list.
            if (index >= 0 && index < this._kyogiClassList.Count)
            {
                return this._kyogiClassList[index];
            }

            return null;
        }
        #endregion

        #region 選択行のラウンド情報をリストに格納
        /// <summary>
        /// 選択行のラウンドをリストに格納し直す
        /// </summary>
        /// <param name="dvrParamTarget">Sel中の行</param>
        /// <returns>選択行のラウンド情報リスト</returns>
        private List<ClassDataUnitRound> SelRowToList(DataGridViewRow dvrParamTarget)
        {
            // Returns a new list holding the selected row's rounds in ROUNDLIST order. The row
            // must carry a ClassDataUnitKyogi in colKUnitData, as DisplayKyogiGrid places there.
            List<ClassDataUnitRound> roundList = new List<ClassDataUnitRound>();

            ClassDataUnitKyogi rowInfo = dvrParamTarget.Cells["colKUnitData"].Value as ClassDataUnitKyogi;
            for (int check = 0; check < rowInfo.ROUNDLIST.Count; check++)
            {
                roundList.Add(rowInfo.ROUNDLIST[check]);
            }

            return roundList;
        }
        #endregion 選択行のラウンド情報をリストに格納
    }
}
