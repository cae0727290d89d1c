namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// データ区分のクラス
    /// </summary>
    public enum DataKind
    {
        /// <summary>
        /// None is -1, below every real kind, so it can mark "no kind" without clashing with the
        /// 0-based values.
        /// </summary>
        None = -1,
        /// <summary>
        /// Each value is set explicitly. Reordering or inserting members leaves the numbers
        /// unchanged, but renumbering one changes which kind any stored or compared integer maps
        /// to.
        /// </summary>
        AthleticEventMaster = 0,     //陸上競技種目マスタ
        MixedEventMaster = 1,        //混成競技種目マスタ
        Category = 2,                //部門マスタ
        Comment = 3,                 //順位コメントマスタ
        BelongingGround = 4,         //所属地域マスタ
        LapOnLapMaster = 5,          //周回情報マスタ
        SectionOnLapMaster = 6,      //区間情報マスタ
        GatewayOnLapMaster = 7,      //通過点情報マスタ
        AthleticEvent = 8,           //陸上競技個人情報
        Belonging = 9,               //所属
        SuccessiveRecord = 10,       //連続種目陸上競技個人情報
        SuccessiveLapRecord = 11,    //連続種目周回情報
        SuccessiveMixedRecord = 12,  //連続種目混成競技情報
        Athletes = 13,               //競技者情報
        Team = 14,                   //団体情報
        Competition = 15,            //種目
        Condition = 16,              //条件
        Program = 17,                //プログラム
        Round = 18,                  //ラウンド
        Group = 19,                  //グループ
        Order = 20,                  //オーダー
        Lane = 21,                   //レーン
        Result = 22,                 //成績
        LapResult = 23,              //周回記録情報
        AttemptsResult = 24,         //試技記録
        AttemptsResultOfLongRelayRace = 25, //区間記録
        Layout = 26,                 //レイアウト
        /// <summary>
        /// This combined kind has its own number, separate from AthleticEventMaster (0) and
        /// MixedEventMaster (1).
        /// </summary>
        AthleticAndMixedEventMaster = 27,  //陸上・混成マスタ
    }
}
