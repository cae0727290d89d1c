namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
	/// <summary>
	/// 050101:番組編成 大会日程表
	/// </summary>
	///
	/// <param name="byTAIKAINO">【int16(5)】ユニット番号</param>
	/// <param name="byHIDUKE">【int16(5)】  日付「0:総合 1:1日目 2:2日目 ･･･」</param>
	/// <param name="prnDispFlg">【bool(1)】表示切り替え項目</param>
	///
	public class C050101 : BaseInfo
	{
		/// <summary>
		/// Meet schedule; it takes no event, round or data set, only the unit number, the day and a
		/// display switch.
		/// </summary>
		public C050101()
		{
			LogTitle = "050101\t番組編成\t大会日程表";

			ValueKinoID = BaseInfo.KinoItem.ProgramOrganization;
			ValueCyohyoID = Cyohyo.C050101;
		}

		public int TaikaiNO
		{
			set { ValueTAIKAINO = value; }
		}
		/// <summary>
		/// Declared as a string even though the parameter list gives int16, with 0 meaning all days
		/// and 1, 2 and so on meaning the numbered day.
		/// </summary>
		public string Hiduke
		{
			set { ValueHIDUKE = value; }
		}
		public bool DispFlg
		{
			set { ValueDispFlg = value;}
		}

	}
}
