namespace MiteVio.DRADEBEX.UtilityEfml
{
    /// <summary>
    /// 帳票の共通の定数
    /// </summary>
    internal static class Defined
    {
        /// <summary>
        /// 記録の測定区分 (KIROKUFLG。コード表 MeasurementDivision のコード = 記録の小数桁数)
        /// </summary>
        internal enum KIROKU_FLG
        {
            /// <summary>小数1桁 (手動)</summary>
            KIROKU1 = 1,
        }

        /// <summary>
        /// 記録一覧の並び (BaseInfo.SortSigi / SortJyuni と同じ値)
        /// </summary>
        internal enum SORT_KIND
        {
            /// <summary>レーン (試技) 順</summary>
            RETU = 1,
            /// <summary>順位順</summary>
            JYUNJI = 2,
        }
    }
}
