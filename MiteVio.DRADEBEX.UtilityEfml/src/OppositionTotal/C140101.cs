/*
 * Holds the inputs for one report run in BaseInfo fields. The constructor fixes the function ID,
 * the report ID C140101 and a log title, and the write-only properties only pass the caller's
 * values (meet number, revision and reprint flags, DataSet and opposition number) into the
 * matching BaseInfo fields.
 */
#region Using Directives

using System.Data;

#endregion

namespace MiteVio.DRADEBEX.UtilityEfml.OppositionTotal
{
    /// <summary>
    /// 対抗戦集計ｸﾗｽ
    /// </summary>
    public class C140101 :
        BaseInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public C140101()
        {
            ValueKinoID = KinoItem.OppositionTotal;
            ValueCyohyoID = Cyohyo.C140101;
            // The log title is three tab-separated parts: the report code, the function name and
            // the list name.
            LogTitle = "140101\t対抗戦集計\tリザルトリスト（対抗戦所属）";
        }

        #region プロパティ

        /// <summary>
        /// 対校戦番号
        /// </summary>
        public int TAIKAINO
        {
            set
            {
                ValueTAIKAINO = value;
            }
        }

        /// <summary>
        /// 改訂
        /// </summary>
        public bool KAITEI
        {
            set
            {
                ValueKaitei = value;
            }
        }

        /// <summary>
        /// 再発行
        /// </summary>
        public bool SAIHAKKOU
        {
            set
            {
                ValueRePrint = value;
            }
        }

        /// <summary>
        /// 伝達情報
        /// </summary>
        public DataSet ResultSet
        {
            set
            {
                ValueDataSet = value;
            }
        }

        /// <summary>
        /// 対校戦NO
        /// </summary>
        public int TAIKOUSENNO
        {
            set
            {
                ValueTaikousenNo = value;
            }
        }
        #endregion
    }
}
