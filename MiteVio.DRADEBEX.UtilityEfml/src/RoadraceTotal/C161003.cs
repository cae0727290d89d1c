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
	public class C161003 : BaseInfo {
		/// <summary>
		/// 初期値の設定
		/// </summary>
		public C161003()
		{
			this.LogTitle = "161003\tロード集計\t完走率リスト（横）";
			this.ValueKinoID = KinoItem.RoadraceTotal;
			this.ValueCyohyoID = Cyohyo.C161003;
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
		/// 帳票条件：スタート関門経過データを使用しているか
		/// </summary>
		public bool STARTKANMON_FLG
		{
			set { this.ValueStartKanmonFlg = value; }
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
