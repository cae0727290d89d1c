using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.OppositionTotal
{
	/// <summary>
	/// 対抗戦集計 [C140103]
	/// リザルトリスト(対抗戦個人所属地)
	/// </summary>
	public class C140103 : BaseInfo
	{
		/// <summary>
		/// コンストラクター
		/// </summary>
		public C140103() //コンストラクタ
		{
			// Function and report IDs are fixed for this report and identify it when the job ends.
			ValueKinoID		= KinoItem.OppositionTotal;			//機能ID(固定)
			ValueCyohyoID	= Cyohyo.C140103;						//帳票ID(固定)
			// Tab-separated code, group and title used as the log entry.
			LogTitle		= "140103\t対抗戦集計\tリザルトリスト（対抗戦個人所属地）";
		}

		/// <summary>
		/// 大会NO
		/// </summary>
		public int TAIKAINO
		{
			// Set-only properties; each writes a BaseInfo field that the print job reads.
			set {ValueTAIKAINO = value;}

		}

		/// <summary>
		/// ※一覧情報で使用していない…
		/// 改訂フラグ
		/// </summary>
		public bool KAITEI
		{
			set {ValueKaitei = value;}
		}

		/// <summary>
		/// 再出力
		/// </summary>
		public bool SAIHAKKOU
		{
			set {ValueRePrint = value;}
		}

		/// <summary>
		/// 印刷値用のデータセット
		/// </summary>
		public DataSet ResultSet
		{
			set { ValueDataSet = value; }
		}

		/// <summary>
		/// 対抗戦NO
		/// </summary>
		public int TAIKOUSENNO
		{
			set { ValueTaikousenNo = value; }
		}

	}
}
