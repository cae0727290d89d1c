/*
 * Carries the parameters for report 050401 (program organization, grouped teams, preliminaries).
 * The constructor fixes the log title, function ID and report ID. Each write-only property stores
 * its value in the matching BaseInfo field, for the report code to read.
 */
using MiteVio.DRADEBEX.UtilityEfml.Common;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    public class C050401 : BaseInfo
    {
        public C050401()
        {
            this.LogTitle = "050401\t番組編成\t番組編成組分チーム(予選)";
            this.ValueKinoID = KinoItem.ProgramOrganization;
            this.ValueCyohyoID = Cyohyo.C050401;
        }

        public int TAIKAINO
        {
            set { this.ValueTAIKAINO = value; }
        }

        public int KYOGINO
        {
            set { this.ValueKYOGINO = value; }
        }

        public int SUBNO
        {
            set { this.ValueSubNo = value; }
        }

        public int ROUNDNO
        {
            set { this.ValueRoundNO = value; }
        }

        public bool KAITEI
        {
            set { this.ValueKaitei = value; }
        }

        public bool SAIHAKKOU
        {
            set { this.ValueRePrint = value; }
        }

        /// <summary>
        /// The starting lane and lane count are stored as given. Nothing here checks their range.
        /// </summary>
        public int KaisiLane
        {
            set { this.ValueKaisiLane = value; }
        }

        public int LaneSu
        {
            set { this.ValueLaneSu = value; }
        }

        public string BIKO_SORT_STR
        {
            set { this.ValueBikoSortStr = value; }
        }

        /// <summary>
        /// Stores the caller's DataSet reference as the report's source data.
        /// </summary>
        public DataSet ResultSet
        {
            set { this.ValueDataSet = value; }
        }
    }
}
