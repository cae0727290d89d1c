/*
 * Orders and filters the competitor rows in the result grids of the MN01903 control, and builds
 * the parameters for its order and lap-time queries. Each SortCompare handler maps the two rows
 * the DataGridView is comparing back to their data units by competitor or team number, then picks
 * a comparison by column. For the main grid, columns without their own order fall through to
 * CompareDefaultSwitcher, which picks an ordering from the Tag of the checked radio button.
 * Setting_tabControl decides which of those buttons can be chosen for the selected round, and the
 * SetResultList overloads use the same checked button to decide which units are listed. Several
 * comparisons take the event code from SelectedRound: SUBSYUMOKUKUBUN when SUBNO is above zero,
 * SYUMOKUKUBUN otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 結果一覧画面。
    /// </summary>
    public partial class MN01903 : UserControl
    {
        #region フィールド

        /// <summary> 競技一覧表外コントロール</summary>
        public DataGridView ResultDGV;
        /// <summary>
        /// The checked one of these buttons decides both which units SetResultList keeps and,
        /// through its Tag, which order CompareDefaultSwitcher applies; radioButton1 is the
        /// fallback selection in Setting_tabControl.
        /// </summary>
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private RadioButton radioButton7;
        /// <summary>
        /// When radioButton3 is checked, UpdateOrderList reads the lane from the PlusLane cell of
        /// this grid's current row instead of from ResultDGV.
        /// </summary>
        public DataGridView PlusDGV;
        private DataGridViewTextBoxColumn PlusLane;
        private DataGridViewTextBoxColumn lane;
        private DataGridViewTextBoxColumn kiroku;
        /// <summary>
        /// Its Index locates the competitor-number cell that ResultDGV_SortCompare matches against
        /// KYOGISYANO to find each row's unit.
        /// </summary>
        private DataGridViewTextBoxColumn kyogisyano;

        /// <summary> 関門用 </summary>
        public DataGridView KanmonResultDGV;

        /// <summary> 区間用 </summary>
        public DataGridView KukanResultDGV;

        #endregion フィールド

        #region コントロールイベント
        #endregion コントロールイベント

        #region privateメソッド

        /// <summary>
        /// 受付番号順クエリを実行する。
        /// </summary>
        /// <returns>受付番号順クエリの結果</returns>
        private SQL_SEL1116 UpdateOrderList()
        {
            // The round keys come from SelectedRound and the heat from _PageNo, so both must be
            // set before this is called.
            var parameters = new SQL_SEL1116Parameters();

            parameters.TAIKAINO = _taikaino;
            parameters.KYOGINO = this.SelectedRound.KYOGINO;
            parameters.SUBNO = this.SelectedRound.SUBNO;
            parameters.ROUNDNO = this.SelectedRound.ROUNDNO;
            parameters.KUMINO = _PageNo;

            // With radioButton3 checked the lane comes from PlusDGV's current row, otherwise from
            // ResultDGV's, so the grid in use needs a current row; Convert.ToInt32 turns a null
            // cell value into 0.
            if (this.radioButton3.Checked)
            {
                parameters.LANE = Convert.ToInt32(this.PlusDGV.CurrentRow.Cells["PlusLane"].Value);
            }
            else
            {
                parameters.LANE = Convert.ToInt32(this.ResultDGV.CurrentRow.Cells["lane"].Value);
            }

            return Display.ExecuteSQL_SEL1116(parameters);
        }

        /// <summary>
        /// ラップタイムを更新する。
        /// </summary>
        /// <returns>ラップタイムクエリの結果</returns>
        private SQL_SEL1122 UpdateLapList()
        {
            // Same round and heat keys as UpdateOrderList, but no lane is passed, so this query
            // does not depend on any grid's selected row.
            var parameters = new SQL_SEL1122Parameters();

            parameters.TAIKAINO = _taikaino;
            parameters.KYOGINO = this.SelectedRound.KYOGINO;
            parameters.SUBNO = this.SelectedRound.SUBNO;
            parameters.ROUNDNO = this.SelectedRound.ROUNDNO;
            parameters.KUMINO = _PageNo;

            return Display.ExecuteSQL_SEL1122(parameters);
        }

        #region Setter
        /// <summary>
        /// RadioButtonのTag値により、一覧表に載せる競技者を絞り込む
        /// </summary>
        /// <param name="Unit">SQL結果</param>
        /// <returns>RadioButtonの状態</returns>
        /// 2009/01/09 No.改修要望獲得獲得 サブユニット化
        private bool SetResultList(SQL_SEL1120Unit Unit)
        {
            // A false return drops the unit from the list. With radioButton2 only units whose
            // EXTEND2 holds a nonzero number are kept: "" or "0" drops the unit, "3" keeps it, and
            // non-numeric text makes Convert.ToInt32 throw.
            if (this.radioButton2.Checked)
            {
                if (String.IsNullOrEmpty(Unit.EXTEND2) || Convert.ToInt32(Unit.EXTEND2) == 0)
                {
                    return false;
                }
            }
            else if (this.radioButton3.Checked)
            {
                // Keeps only units whose PLUS equals the RankedByRecord or Salvage code of the
                // AdvancingType group; any other PLUS value drops the unit.
                if (Unit.PLUS != GenericCodeMap.GroupOf("AdvancingType")["RankedByRecord"].Code &&
                    Unit.PLUS != GenericCodeMap.GroupOf("AdvancingType")["Salvage"].Code)
                {
                    return false;
                }
            }
            else if (this.radioButton5.Checked)
            {
                // radioButton5 keeps units with a non-empty EXTEND1; when none of these three
                // buttons is checked, every unit is kept.
                if (Unit.EXTEND1 == String.Empty || Unit.EXTEND1 == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// RadioButtonのTag値により、一覧表に載せる競技者を絞り込む
        /// </summary>
        /// <param name="Unit">SQL結果</param>
        /// <returns>RadioButtonの状態</returns>
        /// 2009/01/09 No.改修要望獲得獲得 サブユニット化
        private bool SetResultList(MN01903KanmonDataUnit Unit)
        {
            // Checkpoint units are all dropped while radioButton5 is checked and all kept
            // otherwise; the unit itself is not inspected.
            if (this.radioButton5.Checked)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 条件タブの初期設定
        /// </summary>
        /// <param name="blnParamActFlg">ActFlg情報</param>
        /// 2009/01/09 No.改修要望獲得獲得 サブユニット化
        private void Setting_tabControl(bool blnParamActFlg)
        {
            //2009/01/09 No.改修要望獲得獲得 ラジオボタンの全初期化
            foreach (RadioButton radioButton in _radioButtonList)
            {
                // Only buttons whose Tag converts to 1 start enabled; a null Tag converts to 0 and
                // disables the button. Checked states are not changed by this loop.
                if (Convert.ToInt32(radioButton.Tag) == 1)
                {
                    radioButton.Enabled = true;
                }
                else
                {
                    radioButton.Enabled = false;
                }
            }
            // Visibility is restored first because the road race branch below can hide
            // radioButton5, and a previous call may have left it hidden.
            this.radioButton5.Visible = true;
            // When the flag is false the method ends after the reset, so a checked button that was
            // just disabled stays checked.
            if (blnParamActFlg)
            {
                //2009/01/09 No.改修要望獲得獲得 通常競技の場合Best8ラジオボタンを出す
                if (this.SelectedRound.IsMixedEvent == false &&
                    this.SelectedRound.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                {
                    // radioButton2 is enabled only for a non-mixed round whose ROUNDNO equals the
                    // Final code and whose SUBSYUMOKUKUBUN is the JumpOfLength or Throwing code.
                    if (this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["JumpOfLength"].Code ||
                        this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["Throwing"].Code)
                    {
                        this.radioButton2.Enabled = true;
                    }
                }
                //2009/01/09 No.改修要望獲得獲得 通常競技の場合、競技規定以下の競技にスタートリストを出す
                if (this.SelectedRound.IsMixedEvent == false &&
                    this.SelectedRound.ROUNDNO < GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                {
                    // For non-mixed rounds with ROUNDNO numerically below the Final code,
                    // radioButton3 is enabled when the event code is at most the Throwing code or
                    // equals TrackLapSeparate, so this rule depends on the numeric order of those
                    // codes.
                    if (this.SelectedRound.SUBSYUMOKUKUBUN <= GenericCodeMap.GroupOf("AthleticEvents")["Throwing"].Code ||
                        this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["TrackLapSeparate"].Code)
                    {
                        this.radioButton3.Enabled = true;
                    }
                }
                // radioButton4 is enabled for every round once the flag is true.
                this.radioButton4.Enabled = true;
                //2009/01/09 No.改修要望獲得獲得 通常競技の場合決勝の高跳の場合も出す
                if (this.SelectedRound.IsMixedEvent == false &&
                    this.SelectedRound.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["Final"].Code &&
                    this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["JumpOfHeight"].Code)
                {
                    // This method sets the label here and does not reset it anywhere, so the text
                    // stays on later calls for other rounds.
                    this.radioButton5.Text = "順位決定戦";
                    this.radioButton5.Enabled = true;
                }
                else if (this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["RoadRace"].Code)
                {
                    // Road race events hide radioButton5 instead of enabling it; it stays disabled
                    // from the reset loop unless its Tag is 1.
                    this.radioButton5.Visible = false;
                }
                //2009/01/09 No.改修要望獲得獲得 リレーの場合選手権情報を含めたリストを出す
                if (this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["Relay"].Code ||
                    this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["LongRelayRace"].Code)
                {
                    // Relay events enable radioButton6, but IsSelectedLocale true disables it
                    // again, so it ends up enabled only for relays without a selected locale.
                    this.radioButton6.Enabled = true;
                    //2009/01/09 No.改修要望獲得獲得 地方選手権があるときは、地方選手権を優先させる
                    if (this.SelectedRound.IsSelectedLocale == true)
                    {
                        this.radioButton6.Enabled = false;
                    }
                }
                //2009/01/09 No.改修要望獲得獲得 区間記録付きのラジオボタンを出す
                if (this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["TrackWithLap"].Code ||
                    this.SelectedRound.SUBSYUMOKUKUBUN == GenericCodeMap.GroupOf("AthleticEvents")["TrackLapSeparate"].Code)
                {
                    // radioButton7 is enabled for TrackWithLap and TrackLapSeparate events.
                    this.radioButton7.Enabled = true;
                }
                //2009/01/09 No.改修要望獲得獲得 ラジオボタンチェック
                foreach (RadioButton radioButton in _radioButtonList)
                {
                    // If a checked button ended up disabled, the selection moves to radioButton1
                    // so the user is not left on an option they cannot pick; break stops after the
                    // first such button.
                    if (radioButton.Checked && !radioButton.Enabled)
                    {
                        radioButton1.Checked = true;
                        break;
                    }
                }
            }
        }
        #endregion Setter


        #region プラスアルファ等
        /// <summary>
        /// コメント付きコメント番号を渡して、コメント略称を文字列で返す
        /// </summary>
        /// <param name="commentNoStr">コメント番号文字列</param>
        /// <returns>結合されたコメント式</returns>
        private string GetCommentString(string commentNoStr)
        {
            // Null or empty input returns "" without reading _CommentDataList.
            if (commentNoStr != null && commentNoStr.Length > 0)
            {
                // Each comma-separated number is looked up in _CommentDataList and its
                // COMMENTRYAKU appended after a comma. Empty tokens and numbers with no matching
                // entry add nothing, repeated numbers are appended each time, and a non-numeric
                // token makes Convert.ToInt32 throw. Example: "3,,9" where only 3 has an entry,
                // with abbreviation NM, builds ",NM" and returns "NM".
                string[] strComment = commentNoStr.Split(',');
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < strComment.Length; i++)
                {
                    if (!String.IsNullOrEmpty(strComment[i]))
                    {
                        foreach (SQL_SEL1121Unit unit in _CommentDataList)
                        {
                            // Only the first list entry with a matching COMMENTNO is used.
                            if (unit.COMMENTNO == Convert.ToInt32(strComment[i]))
                            {
                                sb.Append(",");
                                sb.Append(unit.COMMENTRYAKU);
                                break;
                            }
                        }
                    }
                }
                string strComm = sb.ToString();
                // Removes the comma added before the first abbreviation; if nothing matched, the
                // empty string is returned unchanged.
                if (strComm.Length > 0)
                    strComm = strComm.Remove(0, 1);
                return strComm;

            }
            else
            {
                return "";
            }
        }
        #endregion プラスアルファ等

        #region Comparer
        /// <summary>
        /// DataGridEx標準ソート発生時に呼ばれる
        /// </summary>
        /// <param name="sender">SortCompareを発生させたDataGridEx</param>
        /// <param name="e">ソートを発生させるのに必要な情報。ソート時用に上げられたイベントなので、ラッパークラスは作らず使用します。
        /// http://www.microsoft.com/japan/msdn/vbasic/using/1Q02/datagrid.aspx#datagrid_topic09</param>
        private void ResultDGV_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int compareColumnIndex = default(int);

            try
            {
                compareColumnIndex = 0;
                // Each row is mapped back to its unit through the competitor number in the
                // kyogisyano column, so the comparers work on data fields rather than on displayed
                // text; if two units share a number, Find returns the first for both.
                SQL_SEL1120Unit d1 = resultList.Find(unit => unit.KYOGISYANO == Convert.ToInt32(this.ResultDGV.Rows[e.RowIndex1].Cells[this.kyogisyano.Index].Value));
                SQL_SEL1120Unit d2 = resultList.Find(unit => unit.KYOGISYANO == Convert.ToInt32(this.ResultDGV.Rows[e.RowIndex2].Cells[this.kyogisyano.Index].Value));
                // Columns are matched by position: index 1 uses the lane order, index 5 the record
                // order, and any other column the order chosen by the checked radio button.
                if (e.Column.Equals((sender as DataGridView).Columns[1]))
                {
                    //選手背番号順
                    compareColumnIndex = CompareSigiNoSwitcher(d1, d2);
                }
                else if (e.Column.Equals((sender as DataGridView).Columns[5]))
                {
                    //記録
                    compareColumnIndex = CompareRecord(d1, d2);
                }
                else
                {
                    //その他デフォルト
                    compareColumnIndex = CompareDefaultSwitcher(d1, d2);
                }
                // Setting Handled makes the grid use SortResult, and the grid itself reverses the
                // result for a descending sort, so the comparers return ascending-sense values.
                e.Handled = true;
                e.SortResult = compareColumnIndex;

            }
            catch (Exception ex)
            {
                // On an exception the error is logged and Handled stays false, so the grid falls
                // back to its own comparison for that pair of rows.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// ヘッダ部分クリック後に呼ばれる
        /// </summary>
        /// <param name="sender">Sortedを発生させたDataGridEx</param>
        /// <param name="e">イベント引数</param>
        private void ResultDGV_Sorted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DataGridEx標準ソート発生時に呼ばれる
        /// </summary>
        /// <param name="sender">SortCompareを発生させたDataGridEx</param>
        /// <param name="e">ソートを発生させるのに必要な情報。ソート時用に上げられたイベントなので、ラッパークラスは作らず使用します。
        /// http://www.microsoft.com/japan/msdn/vbasic/using/1Q02/datagrid.aspx#datagrid_topic09</param>
        private void KanmonResultDGV_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int compareColumnIndex = 0;
            ComparerKanmon comparer = new ComparerKanmon();
            // Units are found by the competitor number in cell 0 of each row; there is no
            // try/catch here, so a failing conversion propagates out of the sort.
            MN01903KanmonDataUnit d1 = _KanmonDataList.Find(n => n.KYOGISYANO == Convert.ToInt32(this.KanmonResultDGV.Rows[e.RowIndex1].Cells[0].Value));
            MN01903KanmonDataUnit d2 = _KanmonDataList.Find(n => n.KYOGISYANO == Convert.ToInt32(this.KanmonResultDGV.Rows[e.RowIndex2].Cells[0].Value));

            // Only columns 1 and 3 have an order; for any other column SortResult stays 0 with
            // Handled set, so every pair compares equal and no particular order results.
            if (e.Column.Equals((sender as DataGridView).Columns[1]))
            {
                //募集番号順
                compareColumnIndex = comparer.CompareNumberAsc(d1, d2);
            }
            else if (e.Column.Equals((sender as DataGridView).Columns[3]))
            {
                //順位
                compareColumnIndex = comparer.CompareOrderAsc(d1, d2);
            }

            e.Handled = true;
            e.SortResult = compareColumnIndex;
        }

        /// <summary>
        /// DataGridEx標準ソート発生時に呼ばれる
        /// </summary>
        /// <param name="sender">SortCompareを発生させたDataGridEx</param>
        /// <param name="e">ソートを発生させるのに必要な情報。ソート時用に上げられたイベントなので、ラッパークラスは作らず使用します。
        /// http://www.microsoft.com/japan/msdn/vbasic/using/1Q02/datagrid.aspx#datagrid_topic09</param>
        private void KukanResultDGV_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int compareColumnIndex = 0;
            ComparerKukan comparer = new ComparerKukan();
            // Rows are matched to units by the team number in cell 0.
            MN01903KukanDataUnit d1 = _KukanDataList.Find(n => n.TeamNo == Convert.ToInt32(this.KukanResultDGV.Rows[e.RowIndex1].Cells[0].Value));
            MN01903KukanDataUnit d2 = _KukanDataList.Find(n => n.TeamNo == Convert.ToInt32(this.KukanResultDGV.Rows[e.RowIndex2].Cells[0].Value));

            // Column 0 orders by plain TeamNo difference (teams 12 and 5 give 7, so team 5 comes
            // first); columns 3 and 5 use the section and real-time comparers; other columns leave
            // 0.
            if (e.Column.Equals((sender as DataGridView).Columns[0]))
            {
                //チーム番号順
                compareColumnIndex = d1.TeamNo - d2.TeamNo;
            }
            else if (e.Column.Equals((sender as DataGridView).Columns[3]))
            {
                //区間順位
                compareColumnIndex = comparer.CompareSectionOrderAsc(d1, d2);
            }
            else if (e.Column.Equals((sender as DataGridView).Columns[5]))
            {
                //実時間順位
                compareColumnIndex = comparer.CompareRealTimeOrderAsc(d1, d2);
            }

            e.Handled = true;
            e.SortResult = compareColumnIndex;
        }

        #region IListComparerの実装クラスに渡すメソッド

        /// <summary>
        /// DataGridEx内部LIST用比較
        /// </summary>
        /// <param name="d1">リストの要素１</param>
        /// <param name="d2">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareInnerListSwitcher(SQL_SEL1120Unit d1, SQL_SEL1120Unit d2)
        {

            //ソートされているカラムのコントロール名が何か取得
            String SortColumn = ResultDGV.SortedColumn == null ? String.Empty : ResultDGV.SortedColumn.Name.ToLower();
            //昇順か見る場合１、逆なら－１を変数に
            int sortOrder = ResultDGV.SortOrder == System.Windows.Forms.SortOrder.Descending ? -1 : 1;

            // Unlike the SortCompare handlers, this path applies the direction itself, multiplying
            // by -1 when ResultDGV is sorted descending. With no sorted column the name is empty
            // and the default order is used. Names are compared lower-cased, so "lane" and
            // "kiroku" match in any case.
            if (SortColumn == "lane")
            {
                return CompareSigiNoSwitcher(d1, d2) * sortOrder;
            }
            else if (SortColumn == "kiroku")
            {
                return CompareRecord(d1, d2) * sortOrder;
            }

            return CompareDefaultSwitcher(d1, d2) * sortOrder;
        }

        /// <summary>
        /// 背番号順ですべて比較してきます。
        /// </summary>
        /// <param name="d1">SQL_SEL1120Unit</param>
        /// <param name="d2">SQL_SEL1120Unit</param>
        /// <returns>0なら等しい</returns>
        private int CompareSigiNoSwitcher(SQL_SEL1120Unit d1, SQL_SEL1120Unit d2)
        {
            //2009/01/09 No.改修要望獲得獲得 Best8記録のとき着順
            if (this.radioButton2.Checked)
            {
                // With radioButton2 checked, lane sorting uses the Best8 order instead of heat and
                // lane; CompareRecord's last tie-break also calls this switcher, so it follows the
                // same rule.
                return CompareOrder_Best8(d1, d2);
            }
            return CompareSigiNo(d1, d2);
        }

        /// <summary>
        /// 記録順で比較します。
        /// </summary>
        /// <param name="d1">SQL_SEL1120Unit</param>
        /// <param name="d2">SQL_SEL1120Unit</param>
        /// <returns>0なら等しい</returns>
        private int CompareRecord(SQL_SEL1120Unit d1, SQL_SEL1120Unit d2)
        {
            // Orders by KIROKU, then wind, then heat, then the lane order. For JumpOfLength,
            // JumpOfHeight and Throwing the record comparison is negated, so marks 52.10 and 48.75
            // put 52.10 first if CompareDecimal is ascending; other events keep CompareDecimal's
            // sense.
            int kotaiResult = 0;

            // ソート方向決定
            int sortval = (
                   (this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN) == AthleticEventMap.GetValue("JumpOfLength").Code
                || (this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN) == AthleticEventMap.GetValue("JumpOfHeight").Code
                || (this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN) == AthleticEventMap.GetValue("Throwing").Code
                ) ? -1 : 1;

            //記録
            kotaiResult = CompareDecimal(d1.KIROKU, d2.KIROKU);
            // Only this record step is negated; the wind, heat and lane tie-breaks below keep
            // their natural direction.
            if (kotaiResult != 0) { return kotaiResult * sortval; }

            // 追い風
            if (((this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN) == AthleticEventMap.GetValue("TrackInWindy").Code ||
                 (this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN) == AthleticEventMap.GetValue("JumpOfLength").Code))
            {
                // For TrackInWindy and JumpOfLength, EXTEND1 is read as a decimal, with empty
                // meaning 0, and used as the tie-break; non-numeric text makes Convert.ToDecimal
                // throw.
                decimal d1_ext1 = String.IsNullOrEmpty(d1.EXTEND1) ? 0 : Convert.ToDecimal(d1.EXTEND1);
                decimal d2_ext1 = String.IsNullOrEmpty(d2.EXTEND1) ? 0 : Convert.ToDecimal(d2.EXTEND1);
                kotaiResult = CompareDecimal(d1_ext1, d2_ext1);
                if (kotaiResult != 0) { return kotaiResult; }
            }

            //組
            kotaiResult = d1.KUMINO - d2.KUMINO;
            if (kotaiResult != 0) { return kotaiResult; }

            //背番号順
            return CompareSigiNoSwitcher(d1, d2);
        }

        /// <summary>
        /// 背番号順ですべて比較してきます。
        /// </summary>
        /// <param name="d1">SQL_SEL1120Unit</param>
        /// <param name="d2">SQL_SEL1120Unit</param>
        /// <returns>0なら等しい</returns>
        private int CompareSigiNo(SQL_SEL1120Unit d1, SQL_SEL1120Unit d2)
        {
            // Heat number first, then lane, both as plain differences: heat 2 lane 3 against heat
            // 2 lane 7 gives -4, so the first unit comes first.
            int kotaiResult = 0;

            //組
            kotaiResult = d1.KUMINO - d2.KUMINO;
            if (kotaiResult != 0) { return kotaiResult; }

            //背番
            return (d1.LANE - d2.LANE);

        }

        /// <summary>
        /// デフォルトラジオボタン等で比較
        /// </summary>
        /// <param name="x">リストの要素１</param>
        /// <param name="y">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareDefaultSwitcher(SQL_SEL1120Unit x, SQL_SEL1120Unit y)
        {
            // The first checked button in _radioButtonList decides the order. A Tag outside 1 to
            // 7, or a null Tag, which converts to 0, falls back to the start-list order.
            RadioButton chkRadio = _radioButtonList.Find(r => r.Checked);

            switch (Convert.ToInt32(chkRadio.Tag))
            {
                case 1:
                    return CompareOrder_Start(x, y);
                case 2:
                    // Tag 2 uses the same Best8 order that CompareSigiNoSwitcher switches to while
                    // radioButton2 is checked.
                    return CompareOrder_Best8(x, y);
                case 3:
                    return CompareOrder_PlusArfa(x, y);
                case 4:
                    return CompareOrder_Result(x, y);
                case 5:
                    return CompareOrder_Juni(x, y);
                case 6:
                    return CompareOrder_Order(x, y);
                case 7:
                    return CompareOrder_Rap(x, y);
                default:
                    return CompareOrder_Start(x, y);
            }

        }

        /// <summary>
        /// スタートリスト順。
        /// </summary>
        /// <param name="x">リストの要素１</param>
        /// <param name="y">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareOrder_Start(SQL_SEL1120Unit x, SQL_SEL1120Unit y)
        {
            // A road race category orders by competitor number; any other category orders by lane.
            int context = this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN;
            if (AthleticEventMap.GetValue(context).Category.Id.Equals("Roadrace"))
            { // かつ“100000≤SUBSYUMOKUKUBUN＜200000”
                //道路レース
                return x.KYOGISYANO - y.KYOGISYANO;
            }
            else
            {
                //レーン
                return x.LANE - y.LANE;
            }
        }

        /// <summary>
        /// 着順記録付き順。
        /// </summary>
        /// <param name="x">リストの要素１</param>
        /// <param name="y">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareOrder_Best8(SQL_SEL1120Unit x, SQL_SEL1120Unit y)
        {
            // Orders ascending by the integer in EXTEND5, then by EXTEND2, treating empty as 0,
            // and finally by descending lane. Example: with EXTEND5 empty for both, EXTEND2 "2"
            // against "5" gives -3, so x comes first; with equal extends, lanes 4 and 6 give 2, so
            // the lane 6 unit comes first.
            int kotaiResult = 0;
            int cntX = 0;
            int cntY = 0;

            //決勝最大にした値
            cntX = String.IsNullOrEmpty(x.EXTEND5) ? 0 : Convert.ToInt32(x.EXTEND5);
            cntY = String.IsNullOrEmpty(y.EXTEND5) ? 0 : Convert.ToInt32(y.EXTEND5);
            kotaiResult = cntX - cntY;
            if (kotaiResult != 0) { return kotaiResult; }

            //準決勝最大にした値
            cntX = String.IsNullOrEmpty(x.EXTEND2) ? 0 : Convert.ToInt32(x.EXTEND2);
            cntY = String.IsNullOrEmpty(y.EXTEND2) ? 0 : Convert.ToInt32(y.EXTEND2);
            kotaiResult = cntX - cntY;
            if (kotaiResult != 0) { return kotaiResult; }

            //レーン
            return y.LANE - x.LANE;
        }

        /// <summary>
        /// 着順加算順。
        /// </summary>
        /// <param name="x">リストの要素１</param>
        /// <param name="y">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareOrder_PlusArfa_jyuni(SQL_SEL1120Unit x, SQL_SEL1120Unit y)
        {
            // Heat, then JYUNI through CompareValue, then lane, all ascending.
            int kotaiResult = 0;

            //組
            kotaiResult = x.KUMINO - y.KUMINO;
            if (kotaiResult != 0) { return kotaiResult; }

            //順位
            kotaiResult = CompareValue(x.JYUNI, y.JYUNI);
            if (kotaiResult != 0) { return kotaiResult; }

            //レーン
            return x.LANE - y.LANE;
        }

        /// <summary>
        /// 着順加算順。
        /// </summary>
        /// <param name="x">リストの要素１</param>
        /// <param name="y">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareOrder_PlusArfa(SQL_SEL1120Unit x, SQL_SEL1120Unit y)
        {
            int kotaiResult = 0;

            // ソート方向決定
            int sortval = 1;
            // For JumpOfLength, JumpOfHeight and Throwing only the record step below is reversed;
            // heat and lane stay ascending.
            if ((this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN) == AthleticEventMap.GetValue("JumpOfLength").Code
                || (this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN) == AthleticEventMap.GetValue("JumpOfHeight").Code
                || (this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN) == AthleticEventMap.GetValue("Throwing").Code)
            {
                sortval = -1;
            }

            // "-"記録時補正
            if (x.KIROKU < 0 && x.RANK > 0) x.KIROKU = 0;
            // A negative KIROKU on a unit with RANK above 0 is set to 0 on the compared unit
            // before comparing, so it is ordered as a zero record rather than as a missing one.
            if (y.KIROKU < 0 && y.RANK > 0) y.KIROKU = 0;
            // Records still negative get int.MaxValue so they sort after all others: x at -1 with
            // RANK 0 against y at 10.5 gives int.MaxValue minus 0, which is positive, so x is
            // placed below y.
            int nullx = x.KIROKU < 0 ? int.MaxValue : 0;
            int nully = y.KIROKU < 0 ? int.MaxValue : 0;

            // 記録NULL行が下側になる
            kotaiResult = nullx - nully;
            if (kotaiResult != 0) { return kotaiResult; }

            // 記録
            kotaiResult = CompareDecimal(x.KIROKU, y.KIROKU) * sortval;
            if (kotaiResult != 0) { return kotaiResult; }

            //組
            kotaiResult = x.KUMINO - y.KUMINO;
            if (kotaiResult != 0) { return kotaiResult; }

            //レーン
            return x.LANE - y.LANE;
        }

        /// <summary>
        /// 到着順記録付き順。
        /// </summary>
        /// <param name="x">リストの要素１</param>
        /// <param name="y">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareOrder_Result(SQL_SEL1120Unit x, SQL_SEL1120Unit y)
        {
            // Steps run from group to detail: attendance, record presence, NM comment, OPENFLG,
            // JYUNI, record, wind, then competitor number or lane. The first nonzero step decides.
            int context = this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN;
            // ソート方向決定
            int sortval = 1;
            if (context == AthleticEventMap.GetValue("JumpOfLength").Code
                || context == AthleticEventMap.GetValue("JumpOfHeight").Code
                || context == AthleticEventMap.GetValue("Throwing").Code)
            {
                sortval = -1;
            }

            int kotaiResult = 0;

            //欠場
            int nullx = x.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code ? int.MaxValue : x.SYUKKETU;
            // Absent units get int.MaxValue and go last; other units are ordered by their SYUKKETU
            // code value, so different attendance codes separate rows before any record is looked
            // at.
            int nully = y.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code ? int.MaxValue : y.SYUKKETU;
            kotaiResult = nullx - nully;
            if (kotaiResult != 0) { return kotaiResult; }

            // 記録0値をNGと同様扱い
            nullx = x.KIROKU <= 0 ? int.MaxValue : 0;
            // A KIROKU of zero or less is placed after every positive record, whatever the event's
            // direction.
            nully = y.KIROKU <= 0 ? int.MaxValue : 0;
            kotaiResult = nullx - nully;
            if (kotaiResult != 0) { return kotaiResult; }


            // NM
            string strCommx = GetCommentString(x.RCOMMENT);
            string strCommy = GetCommentString(y.RCOMMENT);

            // Units whose abbreviation string contains "NM" anywhere, as a substring, sort before
            // those without it; the string comes from GetCommentString, so _CommentDataList must
            // already be filled.
            int nullCommx = strCommx.Contains("NM") ? 0 : 1;
            int nullCommy = strCommy.Contains("NM") ? 0 : 1;
            kotaiResult = nullCommx - nullCommy;
            if (kotaiResult != 0) { return kotaiResult; }

            // OpenFlg="9"時補正（LastCSVSortの表示順と逆NULLを大にしているので、
            // "記録が0値でJYUNIが0.5‥"のようなパターンが下側にならずに上側に表示されるor
            // SQLの成績取ってくるときにRECORDが0値がNULLになるようにselectすれば良いかも）
            kotaiResult = x.OPENFLG - y.OPENFLG;
            if (kotaiResult != 0) { return kotaiResult; }

            // 順位
            kotaiResult = CompareValue(x.JYUNI, y.JYUNI);
            if (kotaiResult != 0) { return kotaiResult; }

            // 記録
            kotaiResult = CompareDecimal(x.KIROKU, y.KIROKU) * sortval;
            if (kotaiResult != 0) { return kotaiResult; }

            // 追い風
            if ((context == AthleticEventMap.GetValue("TrackInWindy").Code ||
                 context == AthleticEventMap.GetValue("JumpOfLength").Code))
            {
                // Wind tie-break as in CompareRecord, not negated.
                decimal x_ext1 = String.IsNullOrEmpty(x.EXTEND1) ? 0 : Convert.ToDecimal(x.EXTEND1);
                decimal y_ext1 = String.IsNullOrEmpty(y.EXTEND1) ? 0 : Convert.ToDecimal(y.EXTEND1);
                kotaiResult = CompareDecimal(x_ext1, y_ext1);
                if (kotaiResult != 0) { return kotaiResult; }
            }

            // The final tie-break mirrors CompareOrder_Start: competitor number for road races,
            // lane otherwise.
            if (AthleticEventMap.GetValue(context).Category.Id.Equals("Roadrace"))
            { // かつ“100000≤SUBSYUMOKUKUBUN＜200000”
                return x.KYOGISYANO - y.KYOGISYANO;
            }
            else
            {
                return x.LANE - y.LANE;
            }
        }

        /// <summary>
        /// 記録順。
        /// </summary>
        /// <param name="x">リストの要素１</param>
        /// <param name="y">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareOrder_Juni(SQL_SEL1120Unit x, SQL_SEL1120Unit y)
        {
            // Same steps as CompareOrder_Result except that there is no NM comment step:
            // attendance, record presence, OPENFLG, JYUNI, record with the event's direction,
            // wind, then competitor number or lane.
            int context = this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN;
            // ソート方向決定
            int sortval = 1;
            if (context == AthleticEventMap.GetValue("JumpOfLength").Code
                || context == AthleticEventMap.GetValue("JumpOfHeight").Code
                || context == AthleticEventMap.GetValue("Throwing").Code)
            {
                sortval = -1;
            }

            int kotaiResult = 0;

            //欠場
            int nullx = x.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code ? int.MaxValue : x.SYUKKETU;
            int nully = y.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code ? int.MaxValue : y.SYUKKETU;
            kotaiResult = nullx - nully;
            if (kotaiResult != 0) { return kotaiResult; }

            // 記録0値をNGと同様扱い
            nullx = x.KIROKU <= 0 ? int.MaxValue : 0;
            nully = y.KIROKU <= 0 ? int.MaxValue : 0;
            kotaiResult = nullx - nully;
            if (kotaiResult != 0) { return kotaiResult; }

            // OpenFlg="9"時補正（LastCSVSortの表示順と逆NULLを大にしているので、
            // "記録が0値でJYUNIが0.5‥"のようなパターンが下側にならずに上側に表示されるor
            // SQLの成績取ってくるときにRECORDが0値がNULLになるようにselectすれば良いかも）
            kotaiResult = x.OPENFLG - y.OPENFLG;
            if (kotaiResult != 0) { return kotaiResult; }

            // 順位
            kotaiResult = CompareValue(x.JYUNI, y.JYUNI);
            if (kotaiResult != 0) { return kotaiResult; }

            // 記録
            kotaiResult = CompareDecimal(x.KIROKU, y.KIROKU) * sortval;
            if (kotaiResult != 0) { return kotaiResult; }

            // 追い風
            if (context == AthleticEventMap.GetValue("TrackInWindy").Code
                || context == AthleticEventMap.GetValue("JumpOfLength").Code)
            {
                decimal x_ext1 = String.IsNullOrEmpty(x.EXTEND1) ? 0 : Convert.ToDecimal(x.EXTEND1);
                decimal y_ext1 = String.IsNullOrEmpty(y.EXTEND1) ? 0 : Convert.ToDecimal(y.EXTEND1);
                kotaiResult = CompareDecimal(x_ext1, y_ext1);
                if (kotaiResult != 0) { return kotaiResult; }
            }

            if (AthleticEventMap.GetValue(context).Category.Id.Equals("Roadrace"))
            { // かつ“100000≤SUBSYUMOKUKUBUN＜200000”
                return x.KYOGISYANO - y.KYOGISYANO;
            }
            else
            {
                return x.LANE - y.LANE;
            }
        }

        /// <summary>
        /// 走順。
        /// </summary>
        /// <param name="x">リストの要素１</param>
        /// <param name="y">リストの要素２</param>
        /// <returns>0なら等しい</returns>
        private int CompareOrder_Order(SQL_SEL1120Unit x, SQL_SEL1120Unit y)
        {
            // Same ordering as CompareOrder_Start: competitor number for road races, lane
            // otherwise.
            int context = this.SelectedRound.SUBNO > 0 ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN;
            if (AthleticEventMap.GetValue(context).Category.Id.Equals("Roadrace"))
            { // かつ“100000≤SUBSYUMOKUKUBUN＜200000”
                //道路レース
                return x.KYOGISYANO - y.KYOGISYANO;
            }
            else
            {
                //レーン
                return x.LANE - y.LANE;
            }
        }
        #endregion IListComparerの実装クラスに渡すメソッド

        #endregion Comparer

        #endregion privateメソッド

    }
}
