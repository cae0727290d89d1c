/*
 * Holds, inside the MN01903 control, a small record type and a static helper. The record pairs one
 * competition number and name with a list of CM02600DataUnit items. The helper reads a radio
 * button's checked state. The record is filled through its constructor and can be changed
 * afterwards through its setters. The helper keeps no state of its own.
 */
using System.Collections.Generic;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.MN01900
{
    /*---------------------------------------------------
     * 記録照会（大会）画面コントロール
     * 【クラス概要】
     * 競技会選択データグリッド表示
     * ================================================= */
    public partial class MN01903 : UserControl
    {
        /// <summary>
        /// 連帯記録区分返還用構造体
        /// </summary>
        private class RekidaiKirokuData
        {
            // 競技会NO
            private int kyogino;
            public int KYOGINO
            {
                get { return this.kyogino; }
                set { this.kyogino = value; }
            }

            // 競技会名
            private string kyogimei;
            public string KYOGIMEI
            {
                get { return this.kyogimei; }
                set { this.kyogimei = value; }
            }

            // 連帯記録区分一覧
            private List<CM02600DataUnit> dataList;
            public List<CM02600DataUnit> LIST
            {
                get { return this.dataList; }
                set { this.dataList = value; }
            }

            /// <summary>
            /// クラスのコンストラクタ。
            /// </summary>
            public RekidaiKirokuData(int kyogino, string kyogimei, List<CM02600DataUnit> dataList)
            {
                // The list is stored by reference, so later changes to the caller's list are seen
                // through LIST.
                this.kyogino = kyogino;
                this.kyogimei = kyogimei;
                this.dataList = dataList;
            }
        }
        #region プライベート メソッド
        private static bool ラジオボタンはオンを返す(RadioButton r)
        {
            // Passing null throws NullReferenceException, because Checked is read without a null
            // check.
            return r.Checked;
        }
        #endregion
    }
}
