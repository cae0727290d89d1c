namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
{
	#region 使用Ｎａｍｅｓｐａｃｅ
	using System.Data;
	using MiteVio.DRADEBEX.DataAccessors;
	#endregion

	#region 帳票処理用クラス
	/// <summary>
	/// このクラスは帳票処理を行います。
	/// </summary>
	public class C160101 : BaseInfo
	{
		/// <summary>
		/// 初期値の設定
		/// </summary>
		public C160101()
		{
			this.LogTitle = "160101\tロード集計\tリザルトリスト（通常マラソン種目別１）";
			this.ValueKinoID = KinoItem.RoadraceTotal;
			this.ValueCyohyoID = Cyohyo.C160101;
		}

		#region 以下帳票条件変数
		/// <summary>
		/// 帳票条件変数の定義
		/// </summary>

		/// <summary>
		/// 帳票条件：大会ＮＯ
		/// </summary>
		public int TAIKAI_NO
		{
			set { this.ValueTAIKAINO = value; }
		}

		/// <summary>
		/// 帳票条件：大会名
		/// </summary>
		public string TAIKAI_MEI
		{
			set { this.ValueTAIKAIMEI = value; }
		}

		/// <summary>
		/// 帳票条件：日付
		/// </summary>
		public string HIDUKE
		{
			set { this.ValueHIDUKE = value; }
		}

		/// <summary>
		/// 帳票条件：日付を表示するかしないか
		/// </summary>
		public bool HIDUKE_FLG
		{
			set { this.ValueHidukeFlg = value; }
		}

		/// <summary>
		/// 帳票条件：開始時刻マークを表示するかしないか
		/// </summary>
		public bool STARTTIME_FLG
		{
			set { this.ValueStarttimeFlg = value; }
		}

		/// <summary>
		/// 帳票条件：条件を表示するかしないか
		/// </summary>
		public bool CONDITION_FLG
		{
			set { this.ValueConditionFlg = value; }
		}

		/// <summary>
		/// 帳票条件：競技者ナンバーを表示するかしないか
		/// </summary>
		public bool KYOGINO_FLG
		{
			set { this.ValueKyogiNoFlg = value; }
		}

		/// <summary>
		/// 帳票条件：ネットタイムを表示するかしないか
		/// </summary>
		public bool NETTIME_FLG
		{
			set { this.ValueNetTimeFlg = value; }
		}

		/// <summary>
		/// 帳票条件：部数
		/// </summary>
		public int PRINT_BUSU
		{
			set { this.ValuePrintBusu = value; }
		}

		/// <summary>
		/// 帳票情報
		/// </summary>
		public DataSet ResultSet {
			set { this.ValueDataSet = value; }
		}
		#endregion
	}
	#endregion
}
