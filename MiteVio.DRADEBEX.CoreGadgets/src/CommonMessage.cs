/*
 * Static helpers that each show one fixed Japanese message through PrimaryGears, so every page
 * uses the same wording. One shows an error when the competition from the settings can't be read;
 * the others show warnings for the event-combining editor when the selection or the state of the
 * events blocks combining. Each warning sends a message ID along with its text.
 */
namespace MiteVio.DRADEBEX.CoreGadgets
{
    /// <summary>
    /// ページに共通のメッセージ
    /// </summary>
    public static class CommonMessage
    {
        /// <summary>
        /// 現在の競技会が読めない (設定の大会がデータベースにない) ことを知らせる
        /// </summary>
        public static void ShowMessageCompetitionStateIllegal()
        {
            // This is shown as an error rather than a warning, and it passes an empty message ID,
            // unlike every warning below.
            PrimaryGears.ShowError("", "競技会の情報を読めません。設定の競技会 ([Competition] Number) を確認してください。");
        }

        /// <summary>合体する競技が選ばれていない (競技合体編集)</summary>
        public static void ShowMessageNonCheckedEvents()
        {
            // The warning IDs run from MN01700_MSG02 to MN01700_MSG08, one per method, in the
            // order the methods appear in this class.
            PrimaryGears.ShowWarning("MN01700_MSG02", "合体する競技を選択してください。");
        }

        /// <summary>1 組の競技が 1 つだけ選ばれている (競技合体編集)</summary>
        public static void ShowMessageOneCheckedEvents()
        {
            PrimaryGears.ShowWarning("MN01700_MSG03", "1組の競技は1つだけでは合体できません。");
        }

        /// <summary>組分けが済んでいないか更新中の競技がある (競技合体編集)</summary>
        public static void ShowMessageNotCompletedAllOrNowModifing()
        {
            PrimaryGears.ShowWarning("MN01700_MSG04", "すべて組分け完了していないか更新中の種目が存在します。");
        }

        /// <summary>更新中の組がある (競技合体編集)</summary>
        public static void ShowMessageNowModifing()
        {
            PrimaryGears.ShowWarning("MN01700_MSG05", "更新中の種目が存在します。");
        }

        /// <summary>合体するとレーンが上限を超える (競技合体編集)</summary>
        public static void ShowMessageLaneExceedLimit()
        {
            PrimaryGears.ShowWarning("MN01700_MSG06", "合体後のレーン数が上限を超えます。");
        }

        /// <summary>高さの跳躍のジャンプオフの試技が違う (競技合体編集)</summary>
        public static void ShowMessageDifferentAttemptResultValue()
        {
            PrimaryGears.ShowWarning("MN01700_MSG07", "ジャンプオフの試技結果が異なるため合体できません。");
        }

        /// <summary>種目区分の違う競技が選ばれた (競技合体編集)</summary>
        public static void ShowMessageDifferentItemSelected()
        {
            PrimaryGears.ShowWarning("MN01700_MSG08", "種目区分の異なる競技は選択できません。");
        }
    }
}
