using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal
{
	/// <summary>
	/// タイムレース集計のリザルトリスト（タイムレースリレー）を印刷を行います。
	/// </summary>
	/// <remarks>
	/// タイムレース集計のリザルトリスト（タイムレースリレー）を印刷を行います。 
	/// </remarks>
	public class C130102 : BaseInfo
	{
		#region  "プロパティ"
		/// <summary>
		/// 大会番号
		/// </summary>
		/// <remarks>
		/// 大会番号
		/// </remarks>
		public int TAIKAINO
		{
			// Properties here are write-only; they fill the BaseInfo fields that the report code
			// reads.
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
				// Tables[0] must hold team rows and Tables[1] the runner rows; the list reads
				// both.
				ValueDataSet = value;
			}
		}
		/// <summary>
		/// 出力順設定
		/// </summary>
		/// <remarks>
		/// 出力順設定 
		/// </remarks>
		public int PRINTTYPE
		{
			set
			{
				ValuePrintType = value;
			}
		}

		#endregion

		#region  "コンストラクタ"
		/// <summary>
		/// 初期化
		/// </summary>
		public C130102()
		{
			// The function and report ids set here decide which template and output the run uses.
			ValueKinoID = BaseInfo.KinoItem.TimeraceTotal;
			ValueCyohyoID = BaseInfo.Cyohyo.C130102;
			LogTitle = "130102\tタイムレース集計\tリザルトリスト（タイムレースリレー）";
		}
		#endregion
	}
}
