/*
 * Uses the command text held in SQL_SEL060a.Sql as its own query and returns rows as COMMENTNO and
 * COMMENTRYAKU pairs through Display.ExecuteSQL_SEL1121.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 正式記録コメントマスター (コメントの略称・名称・印刷順)
    /// </summary>
    public class SQL_SEL1121 : QueryEvaluator<SQL_SEL1121Parameters, SQL_SEL1121Unit>
    {
        public SQL_SEL1121()
        {
        }

        public SQL_SEL1121(SQL_SEL1121Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The text is shared, so any change to SQL_SEL060a.Sql changes this query as well.
                return SQL_SEL060a.Sql;
            }
        }
    }

    /// <summary>
    /// Has no properties, so it supplies no values to the query.
    /// </summary>
    public class SQL_SEL1121Parameters
    {
    }

    public class SQL_SEL1121Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1121 ExecuteSQL_SEL1121(SQL_SEL1121Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1121(parameters));
        }
    }
}
