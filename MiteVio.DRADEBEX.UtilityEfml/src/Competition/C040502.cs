namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
	/// <summary>
	/// エントリーリスト（競技名別）
	/// </summary>
	public class C040502 : BaseInfo
	{
		#region コンストラクタ
		/// <summary>
		/// エントリーリスト（競技名別）
		/// </summary>
		public C040502()
		{
			// Tab-separated report number, area and title used as the log heading.
			LogTitle = "040502\t競技管理\tエントリーリスト（競技名別）";
			ValueKinoID = KinoItem.Competition;
			ValueCyohyoID = Cyohyo.C040502;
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
			// Write-only; the value is kept in the base class field ValueTAIKAINO that the print
			// job reads.
			set{ ValueTAIKAINO = value;}
		}
		
		/// <summary>
		/// 競技№
		/// </summary>
		/// <remarks>
		///    競技№を入力して下さい。
		/// </remarks>
		public int KYOGINO
		{
			set{ ValueKYOGINO = value;}
		}
		
		#endregion
	}
}
