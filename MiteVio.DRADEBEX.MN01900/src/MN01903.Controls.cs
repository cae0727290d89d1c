/*
 * These are the designer-made fields of the MN01903 control and its key forwarder. The grids
 * RekidaiDGV, OrderDGV and ResultLapDGV are public so the owning form can read them. The remaining
 * fields are grid columns, labels, buttons and the sort combo box that the control uses itself.
 */
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// MN01903 のデザイナーが作るコントロールのうち、ほかの部分で宣言していないもの (MN01900 が読む一覧は public)
    /// と、グリッドのファンクションキーを MN01900 へ渡す処理
    /// </summary>
    public partial class MN01903
    {
        /// <summary>
        /// This is the container for the designer's components. It starts as null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public grids are read from outside the control, so renaming or reordering their columns
        /// affects those readers.
        /// </summary>
        public DataGridView RekidaiDGV;
        private DataGridViewTextBoxColumn SYUBETU;
        private DataGridViewTextBoxColumn SENSYUMEI;
        private DataGridViewTextBoxColumn R_KIROKU;
        private DataGridViewTextBoxColumn HIDUKE;
        private DataGridViewTextBoxColumn SYUBETUNO;
        private Label label2;
        public DataGridView OrderDGV;
        private DataGridViewTextBoxColumn o_no;
        private DataGridViewTextBoxColumn o_number;
        private DataGridViewTextBoxColumn o_name;
        private DataGridViewTextBoxColumn o_syozoku;
        private Label label4;
        private DataGridViewTextBoxColumn roundmei;
        private DataGridViewTextBoxColumn number;
        private DataGridViewTextBoxColumn kyogisyamei;
        private DataGridViewTextBoxColumn syozokumei;
        private DataGridViewTextBoxColumn jyuni;
        private DataGridViewTextBoxColumn tokuten;
        private DataGridViewTextBoxColumn comment;
        private DataGridViewTextBoxColumn tuuka;
        private DataGridViewTextBoxColumn kumi;
        /// <summary>
        /// The previous and next buttons work with the page labels, which show the current and last
        /// page numbers.
        /// </summary>
        private Button buttonNextClass;
        private Label viewMaxPageNo;
        private Label label5;
        private Label viewNowPageNo;
        private Button buttonPreviousClass;
        /// <summary>
        /// If this grid is what the owning form passes to CSousin.TblKyougiLap, that setter reads
        /// cell 0 as the display check and cells 1 to 5 as values. The check column must therefore
        /// stay first and the five text columns must stay in their order.
        /// </summary>
        public DataGridView ResultLapDGV;
        private DataGridViewCheckBoxColumn displayCheck;
        private DataGridViewTextBoxColumn lapName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn lapRecord;
        private DataGridViewTextBoxColumn lapunit;
        private DataGridViewTextBoxColumn LapNo;
        private DataGridViewTextBoxColumn PlusRoundmei;
        private DataGridViewTextBoxColumn PlusNumber;
        private DataGridViewTextBoxColumn PlusKyogisyamei;
        private DataGridViewTextBoxColumn PlusSyozokumei;
        private DataGridViewTextBoxColumn PlusKiroku;
        private DataGridViewTextBoxColumn PlusKumi;
        private DataGridViewTextBoxColumn PlusJyuni;
        private DataGridViewTextBoxColumn PlusComment;
        private DataGridViewTextBoxColumn PlusTuuka;
        private DataGridViewTextBoxColumn PlusTokuten;
        private DataGridViewTextBoxColumn PlusKyogisyano;
        /// <summary>
        /// This is the sort selector used for the result lists.
        /// </summary>
        private ComboBox SortCMB;
        private Label label26;
        private Label label25;
        private Label label24;
        private Label label23;
        /// <summary>
        /// These labels show the selected event, round, heat number and placing.
        /// </summary>
        private Label ViewEventName;
        private Label ViewRoundName;
        private Label ViewClassNo;
        private Label ViewTyakudori;
        private Button buttonTimeTable;
        private GroupBox groupBox;
        private Panel panel1;
        private Label ViewStatus;
        private Label label1;
        /// <summary>
        /// These are the columns of the checkpoint result grid: number, name, passing rank and
        /// time, section record, comment, remarks, lane and affiliation.
        /// </summary>
        private DataGridViewTextBoxColumn kanmon_kyogisyano;
        private DataGridViewTextBoxColumn kanmon_no;
        private DataGridViewTextBoxColumn kanmon_kana_kyogisyaname;
        private DataGridViewTextBoxColumn kanmon_tukajyuni;
        private DataGridViewTextBoxColumn kanmon_tukatime;
        private DataGridViewTextBoxColumn kanmon_kukankiroku;
        private DataGridViewTextBoxColumn konmon_comment;
        private DataGridViewTextBoxColumn kanmon_biko;
        private DataGridViewTextBoxColumn kanmon_lane;
        private DataGridViewTextBoxColumn kanmon_syozoku;
        private DataGridViewTextBoxColumn kanmon_syozokuti;
        /// <summary>
        /// These are the buttons for live result and auto send.
        /// </summary>
        private Button buttonLiveResult;
        private Button buttonAutoSend;
        /// <summary>
        /// These are the columns of the relay section grid: team, runner, section and passing ranks
        /// and records, difference, advanced start, comment, remarks, lane and affiliation.
        /// </summary>
        private DataGridViewTextBoxColumn kukan_teamno;
        private DataGridViewTextBoxColumn kukan_kana_teamname;
        private DataGridViewTextBoxColumn kukan_kana_kyogisyaname;
        private DataGridViewTextBoxColumn kukan_kukanjyuni;
        private DataGridViewTextBoxColumn kukan_kukankiroku;
        private DataGridViewTextBoxColumn kukan_tukakirokujyuni;
        private DataGridViewTextBoxColumn kukan_tukakiroku;
        private DataGridViewTextBoxColumn kukan_sabun;
        private DataGridViewTextBoxColumn kukan_kuriage;
        private DataGridViewTextBoxColumn kukan_comment;
        private DataGridViewTextBoxColumn kukan_biko;
        private DataGridViewTextBoxColumn kukan_lane;
        private DataGridViewTextBoxColumn kukan_syozoku;
        private DataGridViewTextBoxColumn kukan_syozokuti;

        /// <summary>
        /// グリッドで押されたキーを FunctionKeyDownEvent で MN01900 へ渡す
        /// </summary>
        private void RaiseFunctionKeyDownEvent(object sender, KeyEventArgs e)
        {
            // With no subscriber, the key press is dropped and nothing else happens.
            if (this.FunctionKeyDownEvent != null)
            {
                this.FunctionKeyDownEvent(sender, e);
            }
        }
    }
}
