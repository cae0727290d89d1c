using System.Collections.Generic;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 順位付け (CommonFunctions.GetRankedByOrder / GetRankedByRecord / GetRankedByRecord_new) の集計対象一覧
    /// </summary>
    public class ComFuncRankingData
    {
        /// <summary>
        /// 大会NO
        /// </summary>
        public int TAIKAINO { get; set; }

        /// <summary>
        /// 競技NO
        /// </summary>
        public int KYOGINO { get; set; }

        /// <summary>
        /// サブNO
        /// </summary>
        public int SUBNO { get; set; }

        /// <summary>
        /// ラウンドNO
        /// </summary>
        public int ROUNDNO { get; set; }

        /// <summary>
        /// 種目区分
        /// </summary>
        public int SYUMOKUKUBUN { get; set; }

        /// <summary>
        /// 競技者一覧
        /// </summary>
        public List<RANKING_KYOGISYA_INFO> KYOGISYA_INFO_LIST { get; set; }

        /// <summary>
        /// 競技者1人の順位付け情報
        /// </summary>
        public class RANKING_KYOGISYA_INFO
        {
            public int KYOGISYANO { get; set; }
            public int KUMI { get; set; }
            public int LANE { get; set; }
            public decimal KIROKU { get; set; }
            public int SYUKKETU { get; set; }
            public int PLUS { get; set; }
            public int OPENFLG { get; set; }
            public int RANKING { get; set; }

            /// <summary>
            /// 無効試技数
            /// </summary>
            public int MUKOU_SIGI_SU { get; set; }

            /// <summary>
            /// 試技記録
            /// </summary>
            public List<decimal> SIGILIST { get; set; }
        }
    }
}
