/*
 * Holds the settings for the competition-management entry list in ranking order. The constructor
 * fixes the log title, function ID and report ID, and two write-only properties store the
 * tournament and event numbers in BaseInfo state.
 */
using System.Windows.Forms;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// -------------------------------------------------------------------------------
    /// <summary>
    /// C040503
    /// 040503印刷タブ(エントリーリスト(ランキング順))
    /// </summary>
    /// -------------------------------------------------------------------------------
    public class C040503 : BaseInfo
    {
        /// <summary>
        /// C040503
        /// Constructor
        /// </summary>
        public C040503()
        {
            // Number, function and report name are separated by tab characters in this title.
            LogTitle = "040503	競技管理	エントリーリスト（ランキング順）";
            ValueKinoID = KinoItem.Competition;
            ValueCyohyoID = Cyohyo.C040503;
        }

        /// <summary>
        /// TAIKAINO
        /// </summary>
        public int TAIKAINO
        {
            set
            {
                // Only sets the inherited value; there is no getter, so it is read back through
                // BaseInfo.
                ValueTAIKAINO = value;
            }
        }

        /// <summary>
        /// KYOUGINO
        /// </summary>
        public int KYOGINO
        {
            set
            {
                ValueKYOGINO = value;
            }
        }
    }
}
