using System;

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
        #endregion

        /// <summary>
        /// コンストラクタ: コード表を読む
        /// </summary>
        internal AthleticEvents()
        {
            try
            {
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
    }
}
