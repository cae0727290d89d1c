/*
 * Declares two private nested types of the CM02300 control: a holder for a number, a name and a
 * list of CM02600DataUnit records, and a three-value PressType enum.
 */
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;

namespace MiteVio.DRADEBEX.CM02300
{
	public partial class CM02300 : UserControl, IPage, IHostFunctionClient
	{
		#region SetRekidaiKirokuData subclasses
		private class SetRekidaiKirokuData
		{
			private int m_KyogiNo;
			private string m_KyogiMei;
			private System.Collections.Generic.List<CM02600DataUnit> m_RekidaiKirokuList;

			public int KYOGINO
			{
				get { return m_KyogiNo; }
				set { m_KyogiNo = value; }
			}

			public string KYOGIMEI
			{
				get { return m_KyogiMei; }
				set { m_KyogiMei = value; }
			}

			public System.Collections.Generic.List<CM02600DataUnit> LIST
			{
				get { return m_RekidaiKirokuList; }
				set { m_RekidaiKirokuList = value; }
			}

			/// <summary>
			/// Keeps the caller's list reference rather than a copy, so later changes to that list
			/// show through LIST; null is stored as given.
			/// </summary>
			public SetRekidaiKirokuData(int intParamKyogiNo, string strParamKyogiMei, System.Collections.Generic.List<CM02600DataUnit> unt2600ParamRekidaiKirokuData)
			{
				this.m_KyogiNo = intParamKyogiNo;
				this.m_KyogiMei = strParamKyogiMei;
				this.m_RekidaiKirokuList = unt2600ParamRekidaiKirokuData;
			}
		}
		#endregion

		/// <summary>
		/// Explicit values 0 to 2 fix the numbers produced by casting to int.
		/// </summary>
		private enum PressType
		{
			BeforeRegist = 0,
			AfterRegist = 1,
			Best8 = 2
		}
	}
}
