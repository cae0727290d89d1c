using MiteVio.DRADEBEX.CoreGadgets;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// C050301 + C050302用のクラス。
    /// </summary>
    /// <remarks></remarks>
    public class C050301:BaseInfo
	{
		#region "コンストラクタ"
        /// <summary>
        /// C050301 ＋ C050302帳票用のコンストラクタ。
        /// </summary>
		public C050301()
		{
            // One class serves both the advancing-athletes report and the additional-athletes
            // report, so the log title names both.
            LogTitle = "[050301番組編成	進出競技者一覧] + [050302	番組編成	＋α競技者]";
            // These identifiers tell the shared base class which function and report layout this
            // settings object describes.
            ValueKinoID = KinoItem.ProgramOrganization;
			ValueCyohyoID = Cyohyo.C050301;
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
        /// DataSet
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataSet ResultSet { set { ValueDataSet = value; } }
        #endregion

    }
}
