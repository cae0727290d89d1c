/*
 * Delete query for the TBL_TEAM rows that match both a TAIKAINO and a TEAMNO; its Unit class is
 * empty because nothing comes back. It runs through DataAccessClient.Evaluate, and the deleted
 * count is read from AffectedRows.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// チームのメンバーを削除する (チーム CSV 取込の前)
    /// </summary>
    public class SQL_DEL0205 : QueryEvaluator<SQL_DEL0205Parameters, SQL_DEL0205Unit>
    {
        public SQL_DEL0205()
        {
        }

        public SQL_DEL0205(SQL_DEL0205Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_TEAM where TAIKAINO = @TAIKAINO and TEAMNO = @TEAMNO";
            }
        }
    }

    public class SQL_DEL0205Parameters
    {
        public int TAIKAINO { get; set; }
        public int TEAMNO { get; set; }
    }

    public class SQL_DEL0205Unit
    {
    }
}
