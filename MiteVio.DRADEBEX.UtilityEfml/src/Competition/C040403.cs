using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
	/// <summary>
	/// 競技者一覧（男女別ナンバー順）
	/// </summary>
	public class C040403 : BaseInfo
	{
		#region コンストラクタ
		/// <summary>
		/// 競技者一覧（男女別ナンバー順）
		/// </summary>
		public C040403()
		{
			// Tab-separated report number, area and title used as the log heading.
			LogTitle = "040403\t競技管理\t競技者一覧（男女別ナンバー順）";
			ValueKinoID = KinoItem.Competition;
			ValueCyohyoID = Cyohyo.C040403;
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

		/// <summary>
		/// 印刷対象データセット
		/// </summary>
		/// <remarks>
		///   印刷対象データセットをセットして下さい。
		/// </remarks>
		public DataSet ResultSet
		{
			// Write-only; the caller must supply the data set before printing, because this report
			// reads rows from it rather than querying.
			set{ ValueDataSet = value;}
		}

		#endregion
	}
}
