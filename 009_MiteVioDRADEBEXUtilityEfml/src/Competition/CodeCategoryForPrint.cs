namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 記録変換の引当キーの区分 (RecordAdapterForPrint の引当先。ClientUtilities.CSV の CodeCategory と同じ並び)
    /// </summary>
    internal enum CodeCategoryForPrint
    {
        /// <summary>
        /// 競技
        /// </summary>
        EventCode = 0,
        /// <summary>
        /// 陸上競技 (種目)
        /// </summary>
        AthleticEventCode,
        /// <summary>
        /// 混成競技 (内訳種目)
        /// </summary>
        MixedEventCode,
        /// <summary>
        /// 旧コード (歴代記録)
        /// </summary>
        LegacyCode,
    }
}
