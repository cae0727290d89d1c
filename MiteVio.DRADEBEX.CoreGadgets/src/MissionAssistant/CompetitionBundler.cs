/*
 * Reads the competition named by the [Competition] Number setting from TBL_TAIKAI and wraps it in
 * a Competition. Current runs the query on every read and caches nothing, so a changed setting or
 * table row is seen at once. When no row is found, a default Competition comes back with IsValid
 * false, Number 0, an empty Title and today as both dates, so callers check IsValid first.
 */
using System;
using System.Globalization;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.MissionAssistant
{
    /// <summary>
    /// 現在の競技会 (設定 [Competition] Number の大会をデータベースから読む)
    /// </summary>
    public static class CompetitionBundler
    {
        public static Competition Current
        {
            get
            {
                SQL_SELTaikai query = new SQL_SELTaikai();
                // Convert.ToInt32 turns the setting into the key; a value it cannot convert throws
                // before the query runs.
                query.Parameters.TAIKAINO = Convert.ToInt32(PrimaryGears.MissionSettings["Competition"]["Number"].Value);
                DataAccessClient.Evaluate(query);
                // If more than one row comes back, only the first is used.
                return query.Items.Length == 0 ? new Competition() : new Competition(query[0]);
            }
        }
    }

    /// <summary>
    /// 競技会。データベースにない大会は IsValid が false。
    /// </summary>
    public class Competition
    {
        internal Competition()
        {
            this.Title = string.Empty;
            this.StartPeriod = DateTime.Today;
            this.EndPeriod = DateTime.Today;
        }

        internal Competition(SQL_SELTaikaiUnit unit)
        {
            this.IsValid = true;
            this.Number = unit.TAIKAINO;
            this.Title = unit.TAIKAIMEI;
            // KAISI and SYURYO must be exactly eight digits, year then month then day. Any other
            // form makes ParseExact throw FormatException.
            this.StartPeriod = DateTime.ParseExact(unit.KAISI, "yyyyMMdd", CultureInfo.InvariantCulture);
            this.EndPeriod = DateTime.ParseExact(unit.SYURYO, "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        public bool IsValid { get; private set; }

        public int Number { get; private set; }

        public string Title { get; private set; }

        public DateTime StartPeriod { get; private set; }

        public DateTime EndPeriod { get; private set; }
    }

    internal class SQL_SELTaikaiParameters
    {
        public int TAIKAINO { get; set; }
    }

    internal class SQL_SELTaikaiUnit
    {
        public int TAIKAINO { get; set; }
        public string TAIKAIMEI { get; set; }
        public string KAISI { get; set; }
        public string SYURYO { get; set; }
    }

    internal class SQL_SELTaikai : QueryEvaluator<SQL_SELTaikaiParameters, SQL_SELTaikaiUnit>
    {
        protected override string CommandText
        {
            get { return "select TAIKAINO, TAIKAIMEI, KAISI, SYURYO from TBL_TAIKAI where TAIKAINO = @TAIKAINO"; }
        }
    }
}
