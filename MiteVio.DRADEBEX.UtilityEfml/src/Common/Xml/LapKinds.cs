/*
 * XmlGroup for the "LapKinds" group, with the ids Lap, Section and Gateway that callers pass to
 * GetCode, as C020104EXECUTE does with ID_Section.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
	/// <summary>
	/// XMLクラス
	/// </summary>
	internal class LapKinds :  XmlGroup
	{
		#region フィールド
		private const string GroupTitle = "LapKinds";
		internal const string ID_Lap = "Lap";
		internal const string ID_Section = "Section";
		internal const string ID_Gateway = "Gateway";
		#endregion

		#region-------------------------------------------------------初期化
		/// <summary>
		/// XMLクラス
		/// </summary>
		internal LapKinds()
		{
			try
			{
				// Loads the group's entries when the object is constructed, so GetCode can be
				// called right after new.
				GetXmlList( GroupTitle );
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		#endregion

	}
}
