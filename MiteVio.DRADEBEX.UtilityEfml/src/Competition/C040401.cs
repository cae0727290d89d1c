/*
 * Sets the log title, function ID and report ID for report C040401 in the constructor, and stores
 * the tournament number and affiliation that callers pass in.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
	public class C040401 : BaseInfo
	{
		#region コンストラクタ
		public C040401()
		{
			// ログタイトル
			this.LogTitle =		"040401\t競技管理\t競技者一覧（所属別）";
			// 機能ID
			this.ValueKinoID =	BaseInfo.KinoItem.Competition;
			// 帳票ID
			this.ValueCyohyoID =	BaseInfo.Cyohyo.C040401;
		}
		#endregion

        #region プロパティ

        /// <summary>
        /// 大会番号
        /// </summary>
        public int TAIKAINO
        {
            // This property has no getter; the value is read back through ValueTAIKAINO.
            set
            {
                this.ValueTAIKAINO = value;
            }
        }

        /// <summary>
        /// 所属
        /// </summary>
        public int SYOZOKU
        {
            set
            {
                this.ValueSYOZOKU = value;
            }
        }

        #endregion
	}
}
