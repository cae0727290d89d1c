/*
 * Holds the report parameters for the 040402 competitor list by competition. The constructor fixes
 * the log title, function kind and report ID. The write-only properties pass a tournament number,
 * a competition number or a list of competition numbers into BaseInfo fields.
 */
using System;
using System.Collections.Generic;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 040402：競技者一覧（競技名別）
    /// </summary>
    public class C040402 : BaseInfo
    {
        public C040402()
        {
            LogTitle = "040402\t競技管理\t競技者一覧（競技名別）";
            ValueKinoID = BaseInfo.KinoItem.Competition;
            ValueCyohyoID = BaseInfo.Cyohyo.C040402;
        }

        /// <summary>
        /// 大会番号
        /// </summary>
        public Int32 TAIKAINO
        {
            set { ValueTAIKAINO = value; }
        }

        /// <summary>
        /// 競技番号
        /// </summary>
        public Int32 KYOGINO
        {
            set { ValueKYOGINO = value; }
        }

        /// <summary>
        /// 競技番号リスト
        /// </summary>
        public List<Int32> KYOGINO_LIST
        {
            set { ValueKyogiNoList = value; }
        }
    }
}
