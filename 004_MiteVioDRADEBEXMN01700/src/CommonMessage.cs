using MiteVio.DRADEBEX.CoreGadgets;

namespace MiteVio.DRADEBEX.MN01700
{
    /// <summary>
    /// 競技合体編集が表示するメッセージ
    /// </summary>
    internal static class CommonMessage
    {
        /// <summary>大会が正しくない</summary>
        public static void ShowMessageCompetitionStateIllegal()
        {
            PrimaryGears.ShowError("MN01700_MSG01", "大会の情報が正しくありません。大会を確認してください。");
        }

        /// <summary>合体する競技が選ばれていない</summary>
        public static void ShowMessageNonCheckedEvents()
        {
            PrimaryGears.ShowWarning("MN01700_MSG02", "合体する競技を選択してください。");
        }

        /// <summary>1 組の競技が 1 つだけ選ばれている</summary>
        public static void ShowMessageOneCheckedEvents()
        {
            PrimaryGears.ShowWarning("MN01700_MSG03", "1組の競技は1つだけでは合体できません。");
        }

        /// <summary>組分けが済んでいないか更新中の競技がある</summary>
        public static void ShowMessageNotCompletedAllOrNowModifing()
        {
            PrimaryGears.ShowWarning("MN01700_MSG04", "すべて組分け完了していないか更新中の種目が存在します。");
        }

        /// <summary>更新中の組がある</summary>
        public static void ShowMessageNowModifing()
        {
            PrimaryGears.ShowWarning("MN01700_MSG05", "更新中の種目が存在します。");
        }

        /// <summary>合体するとレーンが上限を超える</summary>
        public static void ShowMessageLaneExceedLimit()
        {
            PrimaryGears.ShowWarning("MN01700_MSG06", "合体後のレーン数が上限 (" + MN01700Define.LIMIT_LANE_NUM + ") を超えます。");
        }

        /// <summary>高さの跳躍のジャンプオフの試技が違う</summary>
        public static void ShowMessageDifferentAttemptResultValue()
        {
            PrimaryGears.ShowWarning("MN01700_MSG07", "ジャンプオフの試技結果が異なるため合体できません。");
        }

        /// <summary>種目区分の違う競技が選ばれた</summary>
        public static void ShowMessageDifferentItemSelected()
        {
            PrimaryGears.ShowWarning("MN01700_MSG08", "種目区分の異なる競技は選択できません。");
        }
    }

    /// <summary>
    /// 競技合体編集の定数
    /// </summary>
    internal static class MN01700Define
    {
        /// <summary>合体競技のレーン数の上限</summary>
        public const int LIMIT_LANE_NUM = 9;
    }
}
