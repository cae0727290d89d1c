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
            PrimaryGears.ShowError("", "競技会の情報を読めません。設定の競技会 ([Competition] Number) を確認してください。");
        }
    }
}
