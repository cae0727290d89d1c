/*
 * Turns a numeric event category into its string Id in the code table's AthleticEvents group, and
 * from there into the choices report code needs. These cover list ordering, how times are written,
 * the lane column title, the chief judge column, the report and roll-call forms, the lane type,
 * and whether laps or wind are shown. The constructor loads the group, and most methods then call
 * the inherited GetId and switch on the Id constants. An Id that no case names takes the default
 * branch, so a new Id added to the code table needs every switch checked.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// 種目区分 (SYUMOKUKUBUN、コード表の AthleticEvents グループ) と、
    /// 帳票の書き方 (並び、記録の表示、レーン欄の見出し、審判の欄) の対応
    /// </summary>
    internal class AthleticEvents : XmlGroup
    {
        /// <summary>
        /// コード表のグループ名
        /// </summary>
        private const string GroupTitle = "AthleticEvents";

        /// <summary>
        /// These must equal the Ids in the code table exactly, because the switches below compare
        /// strings ordinally and case-sensitively.
        /// </summary>
        internal const string ID_TrackInWindy = "TrackInWindy";
        internal const string ID_TrackInWindless = "TrackInWindless";
        internal const string ID_TrackWithLap = "TrackWithLap";
        internal const string ID_Relay = "Relay";
        internal const string ID_JumpOfHeight = "JumpOfHeight";
        internal const string ID_JumpOfLength = "JumpOfLength";
        internal const string ID_Throwing = "Throwing";
        internal const string ID_Mixed = "Mixed";
        internal const string ID_TrackLapSeparate = "TrackLapSeparate";
        internal const string ID_RoadRace = "RoadRace";
        internal const string ID_WalkingRace = "WalkingRace";
        internal const string ID_LongRelayRace = "LongRelayRace";

        #region 列挙体定義
        /// <summary>
        /// 記録一覧の並びの種類
        /// </summary>
        internal enum SortType
        {
            Track,
            JumpOfHeight,
            ThrowingOrJumpOfLength,
            RoadRaceOrWalkingRace,
            LongRelayRace,
            Mixed,
        }

        /// <summary>
        /// 時分秒の記録の秒の書き方 (Track = 小数まで、Load = 秒に切り上げ、Field = そのまま)
        /// </summary>
        internal enum RecTime
        {
            Track,
            Load,
            Field,
        }

        /// <summary>
        /// レーン欄の見出し (レーン、順番、試技順。混成は構成種目で決める)
        /// </summary>
        internal enum LaneTitle
        {
            LANE,
            ORD,
            SIGIJUN,
            Mixed,
        }

        /// <summary>
        /// 審判長の欄 (トラック、跳躍、投てき、混成、競走、競歩)
        /// </summary>
        internal enum Sinpan
        {
            TRACK,
            JUMP,
            THROW,
            KONSEI,
            KYOSO,
            KYOHO,
        }

        /// <summary>
        /// 帳票の種類 (ParamKyogi が帳票クラスを選ぶ)
        /// </summary>
        internal enum ChyohyoTYPE
        {
            Track,
            Relay,
            JumpOfHeight,
            JumpOfLength,
            Throwing,
            Mixed,
            RoadRaceOrWalkingRace,
            LongRelayRace,
        }

        /// <summary>
        /// 招集用紙の種類 (競技者、リレーチーム、駅伝チーム)
        /// </summary>
        internal enum RollCallCyohyo
        {
            KYOGISYA,
            TEAMRELAY,
            TEAMEKIDEN,
        }

        /// <summary>
        /// ランキングリストの種類 (競技者、チーム、混成)
        /// </summary>
        internal enum RankingListCyohyo
        {
            KYOGISYA,
            TEAM,
            MIXED,
        }

        /// <summary>
        /// レーンの種類 (固定レーン = レーン番号、変動 = 順番)
        /// </summary>
        internal enum LANETYPE
        {
            KOTEI,
            HENDOU,
        }

        /// <summary>
        /// 招集用紙のシートの単位 (組ごと、ラウンドごと)
        /// </summary>
        internal enum RollCallOutTh
        {
            KUMI,
            ROUND,
        }
        #endregion

        /// <summary>
        /// コンストラクタ: コード表を読む
        /// </summary>
        internal AthleticEvents()
        {
            try
            {
                // Any exception while loading the group leaves the constructor, so no instance
                // exists without its group read.
                GetXmlList(GroupTitle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 種目区分の並びの種類
        /// </summary>
        internal SortType GetSortType(int SyumokuKbn)
        {
            // TrackInWindy, TrackInWindless, TrackWithLap, TrackLapSeparate and Relay all reach
            // the default and sort as Track. Long jumps and throws share one ordering.
            switch (GetId(SyumokuKbn))
            {
                case ID_JumpOfHeight:
                    return SortType.JumpOfHeight;
                case ID_JumpOfLength:
                case ID_Throwing:
                    return SortType.ThrowingOrJumpOfLength;
                case ID_RoadRace:
                case ID_WalkingRace:
                    return SortType.RoadRaceOrWalkingRace;
                case ID_LongRelayRace:
                    return SortType.LongRelayRace;
                case ID_Mixed:
                    return SortType.Mixed;
                default:
                    return SortType.Track;
            }
        }

        /// <summary>
        /// 種目区分の時分秒の記録の書き方
        /// </summary>
        internal RecTime GetRecTime(int SyumokuKbn)
        {
            // Relay and every track Id reach the default Track format. RoadRace, WalkingRace and
            // LongRelayRace yield Load, while all field Ids and Mixed yield Field.
            switch (GetId(SyumokuKbn))
            {
                case ID_RoadRace:
                case ID_WalkingRace:
                case ID_LongRelayRace:
                    return RecTime.Load;
                case ID_JumpOfHeight:
                case ID_JumpOfLength:
                case ID_Throwing:
                case ID_Mixed:
                    return RecTime.Field;
                default:
                    return RecTime.Track;
            }
        }

        /// <summary>
        /// 種目区分のレーン欄の見出し
        /// </summary>
        internal LaneTitle GetLaneTitle(int SyumokuKbn)
        {
            // Only TrackInWindy, TrackInWindless and Relay get LANE. TrackWithLap,
            // TrackLapSeparate, road, walking and long relay races all reach ORD.
            switch (GetId(SyumokuKbn))
            {
                case ID_TrackInWindy:
                case ID_TrackInWindless:
                case ID_Relay:
                    return LaneTitle.LANE;
                case ID_JumpOfHeight:
                case ID_JumpOfLength:
                case ID_Throwing:
                    return LaneTitle.SIGIJUN;
                case ID_Mixed:
                    return LaneTitle.Mixed;
                default:
                    return LaneTitle.ORD;
            }
        }

        /// <summary>
        /// 種目区分の審判長の欄
        /// </summary>
        internal Sinpan GetSinpan(int SyumokuKbn)
        {
            // RoadRace and LongRelayRace share the KYOSO column, and WalkingRace alone gets KYOHO.
            // Relay and every track Id reach TRACK.
            switch (GetId(SyumokuKbn))
            {
                case ID_JumpOfHeight:
                case ID_JumpOfLength:
                    return Sinpan.JUMP;
                case ID_Throwing:
                    return Sinpan.THROW;
                case ID_Mixed:
                    return Sinpan.KONSEI;
                case ID_RoadRace:
                case ID_LongRelayRace:
                    return Sinpan.KYOSO;
                case ID_WalkingRace:
                    return Sinpan.KYOHO;
                default:
                    return Sinpan.TRACK;
            }
        }

        /// <summary>
        /// 種目区分の帳票の種類
        /// </summary>
        internal ChyohyoTYPE GetChyohyoTYPE(int SyumokuKbn)
        {
            // Unlike GetSortType, JumpOfLength and Throwing get separate report types here, and
            // Relay has its own type. TrackWithLap and TrackLapSeparate reach Track.
            switch (GetId(SyumokuKbn))
            {
                case ID_Relay:
                    return ChyohyoTYPE.Relay;
                case ID_JumpOfHeight:
                    return ChyohyoTYPE.JumpOfHeight;
                case ID_JumpOfLength:
                    return ChyohyoTYPE.JumpOfLength;
                case ID_Throwing:
                    return ChyohyoTYPE.Throwing;
                case ID_Mixed:
                    return ChyohyoTYPE.Mixed;
                case ID_RoadRace:
                case ID_WalkingRace:
                    return ChyohyoTYPE.RoadRaceOrWalkingRace;
                case ID_LongRelayRace:
                    return ChyohyoTYPE.LongRelayRace;
                default:
                    return ChyohyoTYPE.Track;
            }
        }

        /// <summary>
        /// 種目区分の招集用紙の種類
        /// </summary>
        internal RollCallCyohyo GetRollCallCyohyo(int SyumokuKbn)
        {
            // Only Relay and LongRelayRace use team forms; every other Id, Mixed included, gets
            // the individual form.
            switch (GetId(SyumokuKbn))
            {
                case ID_Relay:
                    return RollCallCyohyo.TEAMRELAY;
                case ID_LongRelayRace:
                    return RollCallCyohyo.TEAMEKIDEN;
                default:
                    return RollCallCyohyo.KYOGISYA;
            }
        }

        /// <summary>
        /// 種目区分のランキングリストの種類
        /// </summary>
        internal RankingListCyohyo GetRankingListCyohyo(int SyumokuKbn)
        {
            // Both relay kinds rank teams, Mixed has its own list, and every other Id ranks
            // individual athletes.
            switch (GetId(SyumokuKbn))
            {
                case ID_Relay:
                case ID_LongRelayRace:
                    return RankingListCyohyo.TEAM;
                case ID_Mixed:
                    return RankingListCyohyo.MIXED;
                default:
                    return RankingListCyohyo.KYOGISYA;
            }
        }

        /// <summary>
        /// 種目区分のレーンの種類 (風速あり・なしの短距離とリレーは固定レーン)
        /// </summary>
        internal LANETYPE GetLaneType(int SyumokuKbn)
        {
            // The three Ids returning KOTEI are the same three that get the LANE title in
            // GetLaneTitle.
            switch (GetId(SyumokuKbn))
            {
                case ID_TrackInWindy:
                case ID_TrackInWindless:
                case ID_Relay:
                    return LANETYPE.KOTEI;
                default:
                    return LANETYPE.HENDOU;
            }
        }

        /// <summary>
        /// 番組編成の帳票 (組分け) のレーンの種類: GetLaneType と同じ
        /// </summary>
        internal LANETYPE GetLaneTypeForProgram(int SyumokuKbn)
        {
            // This only delegates, so any change to GetLaneType changes the program reports too.
            return GetLaneType(SyumokuKbn);
        }

        /// <summary>
        /// 種目区分の種目の分類 (コード表の Category: EventCategories の Id)
        /// </summary>
        internal string GetEventCategory(int SyumokuKbn)
        {
            // Reads the code map entry directly instead of going through GetId, and returns its
            // optional Category value.
            return GenericCodeMap.GroupOf(GroupTitle).GetValueOfCode(SyumokuKbn).OptionalValueOf("Category");
        }

        /// <summary>
        /// ラップ表を出す種目区分か (周回ありの中長距離)
        /// </summary>
        internal bool TrackLapVisible(int SyumokuKbn)
        {
            // Only TrackWithLap qualifies; TrackLapSeparate does not show the lap table here.
            return GetId(SyumokuKbn) == ID_TrackWithLap;
        }

        /// <summary>
        /// 風速を出す種目区分か (風速ありのトラック、長さの跳躍)
        /// </summary>
        internal bool GetKazeVisible(int SyumokuKbn)
        {
            // Wind is shown only for TrackInWindy and JumpOfLength; Relay, TrackInWindless and the
            // other jumps are excluded.
            string id = GetId(SyumokuKbn);
            return id == ID_TrackInWindy || id == ID_JumpOfLength;
        }

        /// <summary>
        /// 種目区分の招集用紙のシートの単位 (ロード・競歩はラウンドごと、ほかは組ごと)
        /// </summary>
        internal RollCallOutTh GetRollCallOutTh(int SyumokuKbn)
        {
            // LongRelayRace is not listed, so although it shares the Load time format with road
            // and walking races, its sheets are split per heat.
            switch (GetId(SyumokuKbn))
            {
                case ID_RoadRace:
                case ID_WalkingRace:
                    return RollCallOutTh.ROUND;
                default:
                    return RollCallOutTh.KUMI;
            }
        }
    }
}
