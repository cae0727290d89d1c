namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// 競技会の特性等のカテゴリ
    /// </summary>
    public enum CodeCategory
    {
        /// <summary>
        /// Only EventCode is numbered explicitly. The others follow as 1, 2 and 3, so inserting a
        /// member above them shifts their values.
        /// </summary>
        EventCode = 0,
        /// <summary>
        /// 陸上競技
        /// </summary>
        AthleticEventCode,
        /// <summary>
        /// 混成競技
        /// </summary>
        MixedEventCode,
        /// <summary>
        /// 旧コード
        /// </summary>
        LegacyCode,
    }
}
