using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
	/// <summary>
	///  混成跳躍競技のリザルトを予選通過リストに印刷を行います。
	/// </summary>
	/// <remarks>
	///  混成跳躍競技のリザルトを予選通過リストに印刷を行います。 
	/// </remarks>
	public class C090503 : BaseInfo
	{
		#region "コンストラクタ"
		/// <summary>
		/// This constructor fixes the function, report id and log title for this report; the log
		/// title fields are separated by tabs.
		/// </summary>
		public C090503()
		{
			ValueKinoID = KinoItem.ResultRegistration;
			ValueCyohyoID = Cyohyo.C090503;
			LogTitle = "090503\t結果登録\tリザルトリスト（混成跳躍長さ予選）";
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
				// The round, heat and sort settings are only stored here, for the code that prints
				// the report.
				ValueRoundNO = value;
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
				ValueDataSet = value;
			}
		}

		/// <summary>
		/// ３：ﾄﾗｯｸ　４：ﾌｨｰﾙﾄﾞ
		/// </summary>
		public int SortFlg
		{
			// According to the summary, 3 means track and 4 means field.
			set
			{
				ValueSortFlg = value;
			}
		}
		#endregion
	}
}
