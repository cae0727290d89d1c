namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
	/// <summary>
	/// 競技者一覧
	/// </summary>
	public class C040601 : BaseInfo
	{
		#region コンストラクタ
		/// <summary>
		/// 競技者一覧
		/// </summary>
		public C040601()
		{
			// Tab-separated report number, area and title used as the log heading.
			LogTitle = "040601\t競技管理\t競技者一覧（全て）";
			ValueKinoID = KinoItem.Competition;
			ValueCyohyoID = Cyohyo.C040601;
		}
		#endregion
		#region プロパティ定義

		/// <summary>
		/// 開催№
		/// </summary>
		/// <remarks>
		///    開催№を入力して下さい。
		/// </remarks>
		public int TAIKAINO
		{
			set{ ValueTAIKAINO = value;}
		}

		#endregion
	}
}
