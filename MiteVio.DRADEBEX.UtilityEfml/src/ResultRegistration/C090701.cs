using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
	/// <summary>
	///  トラック系競技のリザルトを駅伝区間通過リストに印刷を行います。
	/// </summary>
	/// <remarks>
	///  トラック系競技のリザルトを駅伝区間通過リストに印刷を行います。 
	/// </remarks>
	public class C090701 : BaseInfo
	{
		#region "コンストラクタ"
		/// <summary>
		/// This constructor fixes the function, report id and log title for this report; the log
		/// title fields are separated by tabs.
		/// </summary>
		public C090701()
		{
			ValueKinoID = KinoItem.ResultRegistration;
			ValueCyohyoID = Cyohyo.C090701;
			LogTitle = "090701\t結果登録\tリザルトリスト（駅伝区間通過リスト）";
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
		/// ラップ数
		/// </summary>
		/// <remarks>
		/// ラップ数
		/// </remarks>
		public int LAPNO
		{
			set
			{
				// The lap count and lap id are stored separately in ValueLapNo and ValueLapID.
				ValueLapNo = value;
			}
		}
		/// <summary>
		/// ラップ
		/// </summary>
		/// <remarks>
		/// ラップ
		/// </remarks>
		public int LAPID
		{
			set
			{
				ValueLapID = value;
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
		/// 組番号
		/// </summary>
		public int KUMI
		{
			set
			{
				ValueKumiNo = value;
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
				// The data set is stored as given, and the report code reads its tables.
				ValueDataSet = value;
			}
		}
		#endregion
	}
}
