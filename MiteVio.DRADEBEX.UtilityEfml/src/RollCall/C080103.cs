/*
 * Carries the parameters for the roll-call ekiden order sheet into BaseInfo. The constructor sets
 * the log title, the function group and the form identifier. Each write-only property then stores
 * one caller value in an inherited Value field.
 */
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.RollCall
{
	/// <summary>
	/// 080103:ロールコール 駅伝オーダー表
	/// </summary>
	///
	/// <param name="byTAIKAINO">【int16(5)】大会NO</param>
	/// <param name="byKYOGINO">【int32(10)】競技NO</param>
	/// <param name="SubNo">【int32(10)】SubNO</param>
	/// <param name="byROUNDNO">【int16(5)】ラウンドNO</param>
	/// <param name="byKUMI">【int16(5)】組番号</param>
	/// <param name="blKAITEI">【bool(1)】改訂部数フラグTrue:改訂</param>
	/// <param name="blSAIHAKKOU">【bool(1)】再発行（再発行切り替え項目）</param>
	/// <param name="printResultSet">【DataSet(可変)】データセット</param>
	///
	public class C080103 : BaseInfo
	{
		public C080103()
		{
			LogTitle = "080103\tロールコール\t駅伝オーダー表";

			ValueKinoID = KinoItem.RollCall;
			ValueCyohyoID = Cyohyo.C080103;
		}

		public int TAIKAINO
		{
			set { this.ValueTAIKAINO = value;	}
		}
		public int KYOGINO
		{
			set { this.ValueKYOGINO = value;}
		}
		public int SUBNO
		{
			set { this.ValueSubNo = value;	}
		}
		public int ROUNDNO
		{
			set { this.ValueRoundNO = value;	}
		}
		public int KUMI
		{
			set { this.ValueKumiNo = value;}
		}
		public bool KAITEI
		{
			set { this.ValueKaitei = value;	}
		}
		public bool SAIHAKKOU
		{
			set { this.ValueRePrint = value;}
		}
		/// <summary>
		/// The DataSet is kept by reference in ValueDataSet, and the setter neither copies it nor
		/// checks it for null.
		/// </summary>
		public DataSet ResultSet
		{
		    set { this.ValueDataSet = value; }
		}

	}
}
