using MiteVio.DRADEBEX.CoreGadgets;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// C050202用のクラス。
    /// </summary>
    /// <remarks></remarks>
    public class C050202:C050201
	{
        #region コンストラクタ
        /// <summary>
        /// C050202帳票用のコンストラクタ。
        /// </summary>
		public C050202()
		{
            // This overrides the log title and report ID set by the C050201 constructor, which
            // runs first.
            LogTitle = "050202	番組編成	番組編成組分競技者(予選以外)";
            ValueKinoID = KinoItem.ProgramOrganization;
			// ROUNDNO_BEFORE gives the previous round whose results supply the athletes.
			ValueCyohyoID = Cyohyo.C050202;
		}
		#endregion
        #region プロパティ
        /// <summary>
        /// 前ラウンド番号。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ROUNDNO_BEFORE { set { ValueRoundNoBefore = value; } }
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
