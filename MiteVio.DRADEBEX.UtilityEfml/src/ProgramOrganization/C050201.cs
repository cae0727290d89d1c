using MiteVio.DRADEBEX.CoreGadgets;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// Holds the settings for the heat-assignment report used in the first round; C050202 inherits
    /// it for later rounds.
    /// </summary>
    public class C050201:BaseInfo
    {
        #region コンストラクタ
        /// <summary>
        /// C050201帳票用のコンストラクタ。
        /// </summary>
        /// <remarks></remarks>
		public C050201()
		{
            // The constructor fixes the function and report IDs, and the properties only pass
            // values into the base-class fields.
            LogTitle = "050201	番組編成	番組編成組分競技者(予選)";
            // KaisiLane and LaneSu give the starting lane and lane count used for assigning heats.
            ValueKinoID = KinoItem.ProgramOrganization;
            ValueCyohyoID = Cyohyo.C050201;
		}
		#endregion
        #region プロパティ
        /// <summary>
        /// 競技会NOを設定。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int TAIKAINO { set { ValueTAIKAINO = value; } }
        /// <summary>
        /// 種目番号を設定。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int KYOGINO { set { ValueKYOGINO = value; } }
        /// <summary>
        /// ラウンド番号を設定。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int SUBNO { set { ValueSubNo = value; } }
        /// <summary>
        /// ラウンドNOを設定。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ROUNDNO { set { ValueRoundNO = value; } }
        /// <summary>
        /// 改訂1回目を指定。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool KAITEI { set { ValueKaitei = value; } }
        /// <summary>
        /// 再発行、再発行目。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool SAIHAKKOU { set { ValueRePrint = value; } }
        /// <summary>
        /// 開始コース。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int KaisiLane { set { ValueKaisiLane = value; } }
        /// <summary>
        /// コース数。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int LaneSu { set { ValueLaneSu = value; } }
        /// <summary>
        /// 備考ソート。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string BIKO_SORT_STR { set { ValueBikoSortStr = value; } }
        /// <summary>
        /// DataSet
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataSet ResultSet { set { ValueDataSet = value; } }
        #endregion
    }
}
