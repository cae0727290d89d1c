using System.Collections.Generic;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 組編成 (CM01700) と進出者編集 (CM02000) の間で受け渡すラウンドの情報と競技者一覧
    /// </summary>
    public class CM01700AndCM02000Data
    {
        /// <summary>
        /// 競技会名
        /// </summary>
        public string KYOGIKAIMEI { get; set; }

        /// <summary>
        /// 競技名
        /// </summary>
        public string KYOGIMEI { get; set; }

        /// <summary>
        /// ラウンド名
        /// </summary>
        public string ROUNDMEI { get; set; }

        /// <summary>
        /// 種目区分
        /// </summary>
        public int SYUMOKUKUBUN { get; set; }

        /// <summary>
        /// 記録区分
        /// </summary>
        public int KIROKUKUBUN { get; set; }

        /// <summary>
        /// 記録で進出する人数 (プラス)
        /// </summary>
        public int PLUS { get; set; }

        /// <summary>
        /// 組数
        /// </summary>
        public int KUMISU { get; set; }

        /// <summary>
        /// 各組の着順で進出する人数 (着取)
        /// </summary>
        public int TYAKUDORI { get; set; }

        /// <summary>
        /// 通過記録
        /// </summary>
        public decimal TUKAKIROKU { get; set; }

        /// <summary>
        /// 競技NO
        /// </summary>
        public int KYOGINO { get; set; }

        /// <summary>
        /// サブNO
        /// </summary>
        public int SUBNO { get; set; }

        /// <summary>
        /// 進出先のラウンドNO
        /// </summary>
        public int ROUNDNO { get; set; }

        /// <summary>
        /// 結果を見るラウンドNO (進出者はこのラウンドの結果に保存する)
        /// </summary>
        public int PREROUNDNO { get; set; }

        /// <summary>
        /// 競技者一覧
        /// </summary>
        public List<CM01700DataUnitEX> LIST { get; set; }
    }
}
