/*
 * Reads the ClassificationComment group through the base GetXmlList as soon as an instance is
 * created, so the entries are loaded before any caller uses them. The four ID_ constants give
 * other code fixed entry names.
 */
using System;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
	/// <summary>
	/// コメント分類情報
	/// </summary>
	/// <remarks>
	/// コメント分類情報を読込みます。 
	/// </remarks>
	class ClassificationComment : XmlGroup
	{
		#region "メンバ変数"
		private const string GroupTitle = "ClassificationComment";
		internal const string ID_SuccessiveRecord = "SuccessiveRecord";
		internal const string ID_AdsenveOrAdstention = "AdsenveOrAdstention";
		internal const string ID_Disqualification = "Disqualification";
		internal const string ID_Others = "Others";
		#endregion

		#region "コンストラクタ"
		/// <summary>
		/// コメント分類情報一括読込み
		/// </summary>
		internal ClassificationComment()
		{
			try
			{
				GetXmlList(GroupTitle);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		} 
		
		#endregion
	}


}
