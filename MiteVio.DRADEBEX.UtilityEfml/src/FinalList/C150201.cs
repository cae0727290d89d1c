/*
 * Report settings for the final list: the constructor fixes function, report id and log title, and
 * write-only properties pass meeting number, sort kind, category number and name, meeting name,
 * association code and sex flag to BaseInfo.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.FinalList
{
    /// <summary>『150201 決勝一覧』帳票情報クラス</summary>
    public class C150201 : BaseInfo
    {

        public C150201()
        {
            ValueKinoID = KinoItem.FinalList;
            ValueCyohyoID = Cyohyo.C150201;
            LogTitle = "150201\t決勝一覧";
        }

        public int TAIKAINO          { set { ValueTAIKAINO = value;  } }

        public int SORT_KIND         { set { ValueSortKind = value; } }
        public int SYUBETUNO         { set { ValueSyubetuNo = value; } }
        public string SYUBETUMEI     { set { ValueSyubetuMei = value; } }
        public string TAIKAIMEI      { set { ValueTaikaiMei = value; } }
      
        public int KYOGIKAICODE        { set { ValueKyogikaiCode = value; } }
        public int SEIBETU_FLG         { set { ValueSeibetuFlg = value; } }
    }
}
