/*
 * Carries the parameters for the 040501 entry list by affiliation. The constructor fixes the log
 * title, function kind and report ID, and the write-only setters store the tournament number and
 * affiliation code in BaseInfo fields.
 */
using System;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 040501：エントリーリスト（所属別）
    /// </summary>
    public class C040501 : BaseInfo
    {
        public C040501()
        {
            LogTitle = "040501\t競技管理\tエントリーリスト（所属別）";
            ValueKinoID = BaseInfo.KinoItem.Competition;
            ValueCyohyoID = BaseInfo.Cyohyo.C040501;
        }

        /// <summary>
        /// 大会番号
        /// </summary>
        public Int32 TAIKAINO
        {
            set { ValueTAIKAINO = value; }
        }

        /// <summary>
        /// 所属
        /// </summary>
        public Int32 SYOZOKU
        {
            set { ValueSYOZOKU = value; }
        }
    }
}
