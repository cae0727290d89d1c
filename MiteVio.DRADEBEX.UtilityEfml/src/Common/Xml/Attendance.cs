using System;
using Collections = System.Collections;

using Xml_Save	= MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using XmlAccess = MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
	/// <summary>
	/// 出欠印 [Attendance]
	/// </summary>
	internal class Attendance : XmlGroup
	{
		/// <summary>
		/// XMLグループの名前
		/// </summary>
		private const string GroupTitle = "Attendance";								// 出欠印

		#region 内部参照用の定義 [ID...]
		/// <summary>
		/// 出席
		/// </summary>
		internal const string ID_Presence		= "Presence";						// 出席
		/// <summary>
		/// 欠席
		/// </summary>
		internal const string ID_Absence		= "Absence";						// 欠席
		#endregion
		
		/// <summary>
		/// コンストラクター
		/// </summary>
		internal Attendance()
		{
			try
			{
				// Loads the Attendance group's entries from the XML settings when the instance is
				// built.
				GetXmlList(GroupTitle);
			}
			catch (Exception e)
			{
				// Any load failure is rethrown, so no instance is created with a partial list.
				throw e;
			}
		}
	}
}
