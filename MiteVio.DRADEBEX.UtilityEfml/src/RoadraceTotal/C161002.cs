/*
 * Carries the settings for the completion-rate list. The constructor fixes the log title and IDs,
 * and each write-only property stores into an inherited Value field.
 */
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;

namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
{
	public class C161002 : BaseInfo
	{
		public C161002()
		{
			this.LogTitle = "161002\tロード集計\t完走率リスト（縦）";
			this.ValueKinoID = BaseInfo.KinoItem.RoadraceTotal;
			this.ValueCyohyoID = BaseInfo.Cyohyo.C161002;
		}

		public int TAIKAI_NO
		{
			set { this.ValueTAIKAINO = value; }
		}
		public string TAIKAI_MEI
		{
			set { this.ValueTAIKAIMEI = value; }
		}
		/// <summary>
		/// Decides whether C161002EXECUTE gives starters their own column.
		/// </summary>
		public bool STARTKANMON_FLG
		{
			set { this.ValueStartKanmonFlg = value; }
		}
		public int PRINT_BUSU
		{
			set { this.ValuePrintBusu = value; }
		}
		public DataSet ResultSet
		{
			set { this.ValueDataSet = value; }
		}

	}	//	--- public class C161002 : BaseInfo
}	//	--- namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
