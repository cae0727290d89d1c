/*
 * Holds three report parameter classes for program organization, C050501, C050402 and C050303, all
 * built on BaseInfo. Each constructor stamps the log title, function area and report ID. Each
 * property is write-only and stores its value in the matching BaseInfo field, so callers set what
 * a report needs and the report code reads it from those fields. C050402 also takes the previous
 * round number, starting lane, lane count and a remarks sort string.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
	using System.Data;

	using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
	using MiteVio.DRADEBEX.UtilityEfml.Common;
	using Excel = Microsoft.Office.Interop.Excel;

    #region 番組編成・進出チーム一覧ー＋αチーム
    /// <summary>
    ///番組編成・進出チーム一覧ー＋αチームクラス
    /// </summary>
	public class C050501 : BaseInfo
	{
		#region コンストラクタ

		/// <summary>
		/// このクラスのデフォルトのコンストラクタです
		/// </summary>
		public C050501()
		{
			// The log title names two reports, 050501 and 050502, each as a tab-separated ID, area
			// and title, while the report ID stays C050501.
			LogTitle = "[050501\t番組編成\t進出チーム一覧] + [050502\t番組編成\t＋αチーム]";
			ValueKinoID = KinoItem.ProgramOrganization;
			ValueCyohyoID = Cyohyo.C050501;
		}

		#endregion

		#region パブリック プロパティ

		/// <summary>大会ＮＯ</summary>
		public int TAIKAINO
		{
			// No getter is offered; the value can be read back only through ValueTAIKAINO in
			// BaseInfo.
			set
			{
				ValueTAIKAINO = value;
			}
		}

		/// <summary>競技ＮＯ</summary>
		public int KYOGINO
		{
			set
			{
				ValueKYOGINO = value;
			}
		}

		/// <summary>サブＮＯ</summary>
		public int SUBNO
		{
			set
			{
				ValueSubNo = value;
			}
		}

		/// <summary>ﾗｳﾝﾄﾞＮＯ</summary>
		public int ROUNDNO
		{
			set
			{
				ValueRoundNO = value;
			}
		}

		/// <summary>改訂フラグ</summary>
		public bool KAITEI
		{
			set
			{
				ValueKaitei = value;
			}
		}

		/// <summary>再発行フラグ</summary>
		public bool SAIHAKKOU
		{
			set
			{
				ValueRePrint = value;
			}
		}

		/// <summary>DataSetセット</summary>
		public DataSet ResultSet
		{
			set
			{
				ValueDataSet = value;
			}
		}

		#endregion

    }
    #endregion

    #region 組分
    /// <summary>
	///組分クラス
	/// </summary>
	public class C050402 : BaseInfo
	{
		#region コンストラクタ

		/// <summary>
		/// このクラスのデフォルトのコンストラクタです
		/// </summary>
		public C050402()
		{
			// Same pattern as C050501, for the grouping report 050402, with one title only.
			LogTitle = "050402\t番組編成\t番組編成組分チーム(予選以外)";
			ValueKinoID = KinoItem.ProgramOrganization;
			ValueCyohyoID = Cyohyo.C050402;
		}

		#endregion

		#region パブリック プロパティ

		/// <summary>大会ＮＯ</summary>
		public int TAIKAINO
		{
			set
			{
				ValueTAIKAINO = value;
			}
		}

		/// <summary>競技ＮＯ</summary>
		public int KYOGINO
		{
			set
			{
				ValueKYOGINO = value;
			}
		}

		/// <summary>サブＮＯ</summary>
		public int SUBNO
		{
			set
			{
				ValueSubNo = value;
			}
		}

		/// <summary>ﾗｳﾝﾄﾞＮＯ</summary>
		public int ROUNDNO
		{
			set
			{
				ValueRoundNO = value;
			}
		}

		/// <summary>前回ﾗｳﾝﾄﾞＮＯ</summary>
		public int ROUNDNO_BEFORE
		{
			set
			{
				// Holds the previous round number next to the current one in ValueRoundNO, so both
				// reach the report.
				ValueRoundNoBefore = value;
			}
		}


		/// <summary>改訂フラグ</summary>
		public bool KAITEI
		{
			set
			{
				ValueKaitei = value;
			}
		}

		/// <summary>再発行フラグ</summary>
		public bool SAIHAKKOU
		{
			set
			{
				ValueRePrint = value;
			}
		}

		/// <summary>DataSetセット</summary>
		public DataSet ResultSet
		{
			set
			{
				ValueDataSet = value;
			}
		}

		/// <summary>開始レーン</summary>
		public int KaisiLane
		{
			set
			{
				// Starting lane and lane count each go to their own BaseInfo field; the setters do
				// not check them against each other.
				ValueKaisiLane = value;
			}
		}

		/// <summary>レーン数</summary>
		public int LaneSu
		{
			set
			{
				ValueLaneSu = value;
			}
		}

        /// <summary>備考ソート文字列</summary>
        public string BIKO_SORT_STR
        {
            set
            {
                // The sort string is stored unchanged in ValueBikoSortStr.
                ValueBikoSortStr = value;
            }
        }

        #endregion

    }
    #endregion

	#region 全競技者一覧
    /// <summary>
    ///全競技者一覧クラス
    /// </summary>
    public class C050303 : BaseInfo
	{
		#region コンストラクタ

		/// <summary>
		/// このクラスのデフォルトのコンストラクタです
		/// </summary>
		public C050303()
		{
			// Same pattern again, with the property set of C050501 and the report ID C050303.
			LogTitle = "050303\t番組編成\t全競技者一覧";
			ValueKinoID = KinoItem.ProgramOrganization;
			ValueCyohyoID = Cyohyo.C050303;
		}

		#endregion

		#region パブリック プロパティ

		/// <summary>大会ＮＯ</summary>
		public int TAIKAINO
		{
			set
			{
				ValueTAIKAINO = value;
			}
		}

		/// <summary>競技ＮＯ</summary>
		public int KYOGINO
		{
			set
			{
				ValueKYOGINO = value;
			}
		}

		/// <summary>サブＮＯ</summary>
		public int SUBNO
		{
			set
			{
				ValueSubNo = value;
			}
		}

		/// <summary>ﾗｳﾝﾄﾞＮＯ</summary>
		public int ROUNDNO
		{
			set
			{
				ValueRoundNO = value;
			}
		}

		/// <summary>改訂フラグ</summary>
		public bool KAITEI
		{
			set
			{
				ValueKaitei = value;
			}
		}

		/// <summary>再発行フラグ</summary>
		public bool SAIHAKKOU
		{
			set
			{
				ValueRePrint = value;
			}
		}

		/// <summary>DataSetセット</summary>
		public DataSet ResultSet
		{
			set
			{
				ValueDataSet = value;
			}
		}

		#endregion
	}
	#endregion
}
