/*
 * Carries one displayed heat's keys, names and selected lap, and derives event-type flags from the
 * code table. Each type flag goes through EventKind, which takes the sub-event code for a mixed
 * event and the event's own code otherwise. It then either compares that code with one looked up
 * by ID in AthleticEventMap or reads its category ID. Every flag except IsSelectedLocale reads the
 * code table on each access and throws KeyNotFoundException if an ID or code is not there.
 */
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 画面に表示する組 (競技・ラウンド・組と、選んだ関門・区間のラップ) の情報。電光掲示盤表示 (MN01900) が
    /// 共有データ "DATA" で受け取り、競技情報のタブとプレビューに渡す。
    /// 種目の判定は混成なら内訳の種目 (SUBSYUMOKUKUBUN) で行う。
    /// </summary>
    public class ViewRoundData
    {
        public int TAIKAINO { get; set; }

        public int KYOGINO { get; set; }

        public int SUBNO { get; set; }

        public int ROUNDNO { get; set; }

        public int KUMINO { get; set; }

        public int KUMISUU { get; set; }

        public int TYAKUDORI { get; set; }

        public int PLUS { get; set; }

        public int SYUMOKUKUBUN { get; set; }

        public int KIROKUKUBUN { get; set; }

        /// <summary>
        /// 内訳の種目の種目区分 (混成でなければ競技の種目区分)
        /// </summary>
        public int SUBSYUMOKUKUBUN { get; set; }

        public int SUBKIROKUKUBUN { get; set; }

        public string KYOGIMEI { get; set; }

        public string SUBMEI { get; set; }

        public string ROUNDMEI { get; set; }

        /// <summary>
        /// 選んだ関門・区間 (ラップの ID、1 から)。0 なら選んでいない
        /// </summary>
        public int LAPID { get; set; }

        public string LAPMEI { get; set; }

        public int LAPNO { get; set; }

        public decimal TUKAKIROKU { get; set; }

        public decimal STARTTIME { get; set; }

        public bool IsMixedEvent
        {
            // This compares the event's own code, not the sub-event code, and its answer decides
            // which code EventKind uses.
            get { return this.SYUMOKUKUBUN == AthleticEventMap.GetValue("Mixed").Code; }
        }

        /// <summary>
        /// 関門・区間を選んでいるか
        /// </summary>
        public bool IsSelectedLocale
        {
            get { return this.LAPID > 0; }
        }

        public bool IsFieldEvent
        {
            // Field events are those whose category ID is Jump or Throwing; for a mixed event this
            // is the sub-event's category.
            get { return this.Category == "Jump" || this.Category == "Throwing"; }
        }

        /// <summary>
        /// 決勝 (タイムレースを含む)
        /// </summary>
        public bool IsFinalRound
        {
            // Any round code at or above the Final code counts as final; e.g. if Final had code 3,
            // a ROUNDNO of 4 is also final.
            get { return this.ROUNDNO >= GenericCodeMap.GroupOf("RoundCode")["Final"].Code; }
        }

        public bool IsTrackEvent
        {
            get { return this.Category == "Track"; }
        }

        public bool IsRoadRaceEvent
        {
            get { return this.Category == "Roadrace"; }
        }

        /// <summary>
        /// チームの種目 (リレー、駅伝)
        /// </summary>
        public bool IsTeamEvent
        {
            // Relay and LongRelayRace are matched by event ID, not by category.
            get { return this.IsEvent("Relay") || this.IsEvent("LongRelayRace"); }
        }

        public bool IsRelayEvent
        {
            get { return this.IsEvent("Relay"); }
        }

        public bool IsJumpOfHeightEvent
        {
            get { return this.IsEvent("JumpOfHeight"); }
        }

        public bool IsThrowEvent
        {
            get { return this.IsEvent("Throwing"); }
        }

        public bool IsJumpOfLengthEvent
        {
            get { return this.IsEvent("JumpOfLength"); }
        }

        /// <summary>
        /// 風速を計る種目
        /// </summary>
        public bool IsWindHavingEvent
        {
            get { return this.IsEvent("TrackInWindy") || this.IsEvent("JumpOfLength"); }
        }

        private int EventKind
        {
            // For a mixed event, SUBSYUMOKUKUBUN is used so that the flags describe the sub-event
            // being shown.
            get { return this.IsMixedEvent ? this.SUBSYUMOKUKUBUN : this.SYUMOKUKUBUN; }
        }

        private string Category
        {
            // Looks up the event by code, then its category in EventCategories by ID; an unknown
            // event code throws KeyNotFoundException.
            get { return AthleticEventMap.GetValue(this.EventKind).Category.Id; }
        }

        private bool IsEvent(string id)
        {
            return this.EventKind == AthleticEventMap.GetValue(id).Code;
        }
    }
}
