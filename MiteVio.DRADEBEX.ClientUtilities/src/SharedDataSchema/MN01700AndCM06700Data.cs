namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 競技合体編集 (MN01700) と合体競技の入力 (CM06700) が共有データ "DATA" で受け渡す合体競技の内容
    /// </summary>
    public class MN01700AndCM06700Data
    {
        /// <summary>
        /// 0 = 新規の合体競技、1 = 合体競技の修正
        /// </summary>
        public int MODE { get; set; }

        /// <summary>
        /// 種目名
        /// </summary>
        public string SYUMOKUMEI { get; set; }

        /// <summary>
        /// 種目カナ
        /// </summary>
        public string SYUMOKUKANA { get; set; }

        /// <summary>
        /// 種目区分
        /// </summary>
        public int SYUMOKUKUBUN { get; set; }

        /// <summary>
        /// 競技名
        /// </summary>
        public string KYOGIMEI { get; set; }

        /// <summary>
        /// 競技名カナ
        /// </summary>
        public string KYOGIMEIKANA { get; set; }

        /// <summary>
        /// 競技正式名
        /// </summary>
        public string KYOGISEISIKIMEI { get; set; }

        /// <summary>
        /// ラウンド名
        /// </summary>
        public string ROUNDMEI { get; set; }

        /// <summary>
        /// 開始時刻 (HHmm)
        /// </summary>
        public string KAISI { get; set; }

        /// <summary>
        /// 招集時刻 (HHmm)
        /// </summary>
        public string SYOSYU { get; set; }

        /// <summary>
        /// 競技場所 (コード表 EventPlaces のコード)
        /// </summary>
        public string BASYO { get; set; }

        /// <summary>
        /// 開始レーン (合体元の競技者をこのレーンから順に並べる)
        /// </summary>
        public int STARTLANE { get; set; }
    }
}
