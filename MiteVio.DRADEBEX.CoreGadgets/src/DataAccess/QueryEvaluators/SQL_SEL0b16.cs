/*
 * Reads the TBL_SYUBETU_MASTER rows whose PRINTNO equals the parameter. Finals.ExecuteSQL_SEL0b16
 * builds the evaluator and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 印刷順 PRINTNO の種別
    /// </summary>
    public class SQL_SEL0b16 : QueryEvaluator<SQL_SEL0b16Parameters, SQL_SEL0b16Unit>
    {
        public SQL_SEL0b16()
        {
        }

        public SQL_SEL0b16(SQL_SEL0b16Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Several SYUBETUNO values can share one PRINTNO, so the result can hold many
                // rows, ordered by SYUBETUNO. PRINTNO is selected back, so each row carries the
                // value it was matched on.
                return "select SYUBETUNO, SYUBETUMEI, PRINTNO from TBL_SYUBETU_MASTER where PRINTNO = @PRINTNO order by SYUBETUNO";
            }
        }
    }

    public class SQL_SEL0b16Parameters
    {
        public int PRINTNO { get; set; }
    }

    public class SQL_SEL0b16Unit
    {
        public int SYUBETUNO { get; set; }
        public string SYUBETUMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b16 ExecuteSQL_SEL0b16(SQL_SEL0b16Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b16(parameters));
        }
    }
}
