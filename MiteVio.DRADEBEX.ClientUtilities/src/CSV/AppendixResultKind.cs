namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// 記録付随情報の区分
    /// </summary>
    public enum AppendixResultKind
    {
        /// <summary>
        /// 記録なし
        /// </summary>
        None = 0,
        /// <summary>
        /// ロードレースの記録
        /// </summary>
        RoadRace = 1,
        /// <summary>
        /// ロードレースの通過点の記録
        /// </summary>
        RoadRaceGateway = 2,
        /// <summary>
        /// ロードレースのスポットの記録
        /// </summary>
        RoadRaceSpot = 3,
        /// <summary>
        /// 競歩の記録
        /// </summary>
        WalkingRace = 4,
        /// <summary>
        /// 長距離・繰り上げリレーの記録
        /// </summary>
        LongRelayRace = 5,
        /// <summary>
        /// 長距離・繰り上げリレーの区間の記録
        /// </summary>
        LongRelayRaceSection = 6,
        /// <summary>
        /// 長距離・繰り上げリレーのスポットの記録
        /// </summary>
        LongRelayRaceSpot = 7,
    }
}
