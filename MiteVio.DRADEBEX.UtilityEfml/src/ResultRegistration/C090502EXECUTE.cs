#region ｶｽﾀﾑｸﾗｽの使用
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
#endregion

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 集計表、得点集計表の作成クラス（混成スポーツマン予選／プレーヤー予選）
    /// </summary>
    /// <remarks>
    /// </remarks>
    internal class C090502EXECUTE : C090202EXECUTE
    {
		/// <summary>
		/// 集計表、得点集計表の作成
		/// </summary>
		internal C090502EXECUTE()
        {
            // 自身は、コンストラクタの呼び出ししか行わない
            base.KonseiFLG = true;
        }
    }
}
