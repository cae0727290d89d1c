/*
 * Holds three parameter classes for result-list reports in the result registration area: C090504,
 * C090702 and C090405, each derived from BaseInfo. Each constructor sets the function area, report
 * ID and log title. Every property is set-only and writes straight into a BaseInfo field, so the
 * report code that runs later reads its inputs from those fields. The classes share inputs for
 * meet, event, sub, round, group, revision, reprint and data set; C090504 and C090405 also take a
 * sort flag, and C090405 a list for top selection.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
	using System.Collections.Generic;
	using System.Data;

	using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
	using MiteVio.DRADEBEX.UtilityEfml.Common;

    /// <summary>
    /// リザルトリスト（混成予選）出力情報クラス
    /// </summary>
	public class C090504:BaseInfo
	{
		#region コンストラクタ

		/// <summary>
		/// このクラスのデフォルトのコンストラクタです
		/// </summary>
		public C090504()
		{
			ValueKinoID = KinoItem.ResultRegistration;
			ValueCyohyoID = Cyohyo.C090504;
            LogTitle = "090504\t結果登録\tリザルトリスト（混成投てき予選）";
		}

		#endregion

		#region パブリック プロパティ

		/// <summary>大会ＮＯ</summary>
		public int TAIKAINO
		{
			set
			{
				// Set-only: the value cannot be read back here, only through ValueTAIKAINO in
				// BaseInfo.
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

        /// <summary>組</summary>
        public int KUMI
        {
            set
            {
                // The group number goes to ValueKumiNo, which all three classes here fill through
                // the same property name.
                ValueKumiNo = value;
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

        /// <summary>ソートフラグ(0:なし、1:記録、2:No)</summary>
        public int SortFlg
        {
            set
            {
                // Only stored; the setter does not limit it to the three listed values, so any int
                // passes through.
                ValueSortFlg = value;
            }
        }

		#endregion
	}

    /// <summary>
    /// リザルトリスト(駅伝)出力情報クラス
    /// </summary>
    public class C090702 : BaseInfo
    {
        #region コンストラクタ

        /// <summary>
        /// このクラスのデフォルトのコンストラクタです
        /// </summary>
		public C090702()
		{
			// Same setup as C090504, for the 駅伝 result list, with no sort flag.
			ValueKinoID = KinoItem.ResultRegistration;
			ValueCyohyoID = Cyohyo.C090702;
            LogTitle = "090702\t結果登録\tリザルトリスト(駅伝)";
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

        /// <summary>組</summary>
        public int KUMI
        {
            set
            {
                ValueKumiNo = value;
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

    /// <summary>
    /// リザルトリスト（投てき上位選出）出力情報クラス
    /// </summary>
    public class C090405 : BaseInfo
    {
        #region コンストラクタ

        /// <summary>
        /// このクラスのデフォルトのコンストラクタです
        /// </summary>
		public C090405()
        {
            // Same setup again, for the top-selection result list, adding the selection list to
            // the inputs of C090504.
            ValueKinoID = KinoItem.ResultRegistration;
            ValueCyohyoID = Cyohyo.C090405;
            LogTitle = "090405\t結果登録 リザルトリスト（投てき上位選出）";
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

        /// <summary>組</summary>
        public int KUMI
        {
            set
            {
                ValueKumiNo = value;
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

        /// <summary>ソートフラグ(0:なし、1:記録、2:No)</summary>
        public int SortFlg
        {
            set
            {
                ValueSortFlg = value;
            }
        }

        /// <summary>上位選出リスト</summary>
        public List<int> TopSensyutuShigiList
        {
            set
            {
                // Replaces any list set earlier; null is not rejected by this setter.
                ValueTopSensyutuShigiList = value;
            }
        }

		#endregion
	}
}
