using System.Windows.Forms;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	/// <summary>
	/// レーン侵害1回目対象者リスト印刷ロジッククラス
	/// </summary>
	public class C062501 : BaseInfo
	{

		/// <summary>
		///  コンストラクタ
		/// </summary>
		public C062501()
		{
			// KINOItemに対応したEnumを設定する 
			this.ValueKinoID = BaseInfo.KinoItem.Printing;
			// Selects this report's layout among the print job's report types; the function kind
			// set above stays Printing, so only this report ID tells the shared printing code
			// which list to produce.
			this.ValueCyohyoID = BaseInfo.Cyohyo.C062501;
			this.LogTitle = "062501 レーン侵害1回目対象者リスト";
		}

		/// <summary>
		/// 大会№
		/// </summary>
		public int TAIKAINO
		{
			// Write-only: the meet number is stored straight into the base class value, with no
			// range or existence check here.
			set { this.ValueTAIKAINO = value; }
		}
	}
}
