/*
 * Creates an ExcelBaseClass and returns the boolean from its CheckOfficeVersion unchanged, with no
 * handling of its own.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml
{
	/// <summary>
	/// • OfficeVersion の概要の説明です。
	/// </summary>
	public class OfficeVersion
	{
		#region オフィスバージョン取得メソッド

		/// <summary>
		/// オフィスバージョンチェックメソッド
		/// </summary>
		public bool GetOfficeVersion()
		{
			//========================================
			// Excelクラス
			//========================================
			ExcelBaseClass exlBase = new ExcelBaseClass();
			return exlBase.CheckOfficeVersion();

		}
		#endregion

	}
}
