using System.Collections.Generic;

using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
	/// <summary>
	/// フィールド競技のリザルトを予選通過リストに印刷を行います。
	/// </summary>
	/// <remarks>
	/// フィールド競技のリザルトを予選通過リストに印刷を行います。 
	/// </remarks>
	public class C090305 : BaseInfo
	{
		#region "コンストラクタ"
		public C090305()
		{
			ValueKinoID = KinoItem.ResultRegistration;
			ValueCyohyoID = Cyohyo.C090305;
			// This log title separates its last field with a space, not a tab.
			LogTitle = "090305\t結果登録 リザルトリスト（跳躍長さ上位選出）";
		}
		#endregion
		#region  "プロパティ"
		/// <summary>
		/// 大会番号
		/// </summary>
		/// <remarks>
		/// 大会番号
		/// </remarks>
		public int TAIKAINO
		{
			set
			{
				ValueTAIKAINO = value;
			}
		}
		/// <summary>
		/// 競技番号
		/// </summary>
		/// <remarks>
		/// 競技番号
		/// </remarks>
		public int KYOGINO
		{
			set
			{
				ValueKYOGINO = value;
			}
		}
		/// <summary>
		/// 種目区分
		/// </summary>
		/// <remarks>
		/// 種目区分
		/// </remarks>
		public int SUBNO
		{
			set
			{
				ValueSubNo = value;
			}
		}
		/// <summary>
		/// ラウンド区分
		/// </summary>
		/// <remarks>
		/// ラウンド区分
		/// </remarks>
		public int ROUNDNO
		{
			set
			{
				ValueRoundNO = value;
			}
		}
		/// <summary>
		/// 組番号
		/// </summary>
		/// <remarks>
		/// 組番号
		/// </remarks>
		public int KUMI
		{
			set
			{
				ValueKumiNo = value;
			}
		}
		/// <summary>
		/// 改訂区分
		/// </summary>
		public bool KAITEI
		{
			set
			{
				ValueKaitei = value;
			}
		}
		/// <summary>
		/// 再発行区分
		/// </summary>
		public bool SAIHAKKOU
		{
			set
			{
				ValueRePrint = value;
			}
		}
		/// <summary>
		/// ResultテーブルデータＳｅｔ
		/// </summary>
		/// <remarks>
		/// ResultテーブルデータＳｅｔ 
		/// </remarks>
		public DataSet ResultSet
		{
			set
			{
				ValueDataSet = value;
			}
		}
		/// <summary>
		/// ３：ﾄﾗｯｸ　４：ﾌｨｰﾙﾄﾞ
		/// </summary>
		public int SortFlg
		{
			set
			{
				// According to the summary, 3 means track and 4 means field.
				ValueSortFlg = value;
			}
		}
		//2011.05.31 修正　１が決勝進出人数として設定
		public List<int> TopSensyutuShigiList { set { this.ValueTopSensyutuShigiList = value;} }
		#endregion
	}
}
