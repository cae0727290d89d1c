/*
 * Turns a place code into a display name. The code is mapped to an EventPlaceValue, whose Id looks
 * up the "EventPlace" setting. When the setting contains a comma, only its second field is
 * returned.
 */
using System;
using System.Data;
using static MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
	/// <summary>
	/// 場所コード変換クラス
	/// </summary>
	internal class EventPlaces
	{
		/// <summary>
		/// 場所コード変換
		/// </summary>
		/// <param name="BasyoCode">場所コード</param>
		/// <returns>変換後場所名</returns>
		internal string GetBasyoName(string BasyoCode)
		{
			try
			{
				EventPlaceValue BasyoValue;
				try
				{
					BasyoValue = EventPlaceMap.GetValueOfCode(BasyoCode);
				}
				catch
				{
					return BasyoCode;
				}

				string BasyoName;
				string[] BasyoNames;
				try
				{
					BasyoName = MissionSettings.GetValue("EventPlace",((GenericCodeValue)BasyoValue).Id);
					// Example: "A,B" returns "B". A value with no comma is returned whole. "A,"
					// splits into two items, so an empty string is returned.
					if ( !string.IsNullOrEmpty(BasyoName) && BasyoName.Contains(",") == true )
					{
						BasyoNames = BasyoName.Split(',');
						if ( BasyoNames.Length >= 2 )
						{
							BasyoName = BasyoNames[1];
						}
					}
					return BasyoName;
				}
				catch
				{
					return BasyoCode;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
