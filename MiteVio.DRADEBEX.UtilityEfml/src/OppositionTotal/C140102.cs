/*
 * Sets up the opposition-total result list by affiliated region. The constructor stores the
 * function ID, the report ID and the log title in inherited fields. Five write-only properties
 * pass caller values, including a DataSet and an opposition number, into inherited fields, and
 * none of the setters checks its value.
 */
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.OppositionTotal
{
    /// <summary>
    /// 140102	対抗戦集計	リザルトリスト（対抗戦所属地）
    /// </summary>
    /// <remarks>
    /// Excelデータの書出し実行プログラム
    /// </remarks>
    public class C140102 : BaseInfo
    {
        /// <summary> Public Constructer </summary>
        /// <remarks> 
        /// 《機能内容》
        /// ・プロパティに本インスタンスで使用する固有値を設定
        /// </remarks>
        public C140102()
        {
            this.ValueKinoID = KinoItem.OppositionTotal;
            this.ValueCyohyoID = Cyohyo.C140102;
            this.LogTitle = "140102\t対抗戦集計\tリザルトリスト（対抗戦所属地）";
        }

        #region プロパティ
        /// <summary>大会番号</summary>
        public int TAIKAINO
        {
            // These properties have no getters, so a value set here can only be read back through
            // the inherited field.
            set { this.ValueTAIKAINO = value; }
        }

        /// <summary>改訂フラグ</summary>
        public bool KAITEI
        {
            set { this.ValueKaitei = value; }
        }

        /// <summary>再発行フラグ</summary>
        public bool SAIHAKKOU
        {
            set { this.ValueRePrint = value; }
        }

        /// <summary>結果セット</summary>
        public DataSet ResultSet
        {
            set { ValueDataSet = value; }
        }

        /// <summary>対抗戦NO</summary>
        public int TAIKOUSENNO
        {
            set { ValueTaikousenNo = value; }
        }
        #endregion
    }
}
