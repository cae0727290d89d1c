/*
 * C130103 carries the inputs for the result list of an arbitrary time race total. Its constructor
 * sets the function area, report ID and log title. Each set-only property stores one value in a
 * BaseInfo field, such as the total number and name, the mixed flag and the print type.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal
{
	using System.Data;

	using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
	using MiteVio.DRADEBEX.UtilityEfml.Common;
	using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    ///任意タイムレース集計・リザルトリスト（タイムレースその他）出力情報クラス
    /// </summary>
    public class C130103 : BaseInfo
    {
        #region プロパティ
        /// <summary>大会ＮＯセット</summary>
        public int TAIKAINO
        {
            set {
                ValueTAIKAINO = value;
            }
        }
        /// <summary>集計ＮＯセット</summary>
        public int SYUKEINO
        {
            set {
                // The total number, name and mixed flag use their own ValueAnyTimeRaceTotal
                // fields, not the event or round fields that other reports set.
                ValueAnyTimeRaceTotalSyukeiNo = value;
            }
        }
        /// <summary>集計名称セット</summary>
        public string SYUKEIMEI
        {
            set {
                ValueAnyTimeRaceTotalSyukeiMei = value;
            }
        }
        /// <summary>混合種目行事整理散布区分セット</summary>
        public bool MIXEDFLG
        {
            set {
                ValueAnyTimeRaceTotalMixedFlg = value;
            }
        }
        /// <summary>改訂版フラグセット</summary>
        public bool KAITEI
        {
            set {
                ValueKaitei = value;
            }
        }
        /// <summary>再発行フラグセット</summary>
        public bool SAIHAKKOU
        {
            set {
                ValueRePrint = value;
            }
        }
        /// <summary>データセットセット</summary>
        public DataSet ResultSet
        {
            set {
                ValueDataSet = value;
            }
        }
        /// <summary>印刷タイプセット</summary>
        public int PRINTTYPE
        {
            set {
                // Stored as a plain int; which values are valid is decided wherever ValuePrintType
                // is read.
                ValuePrintType = value;
            }
        }
        #endregion

		#region コンストラクタ

		/// <summary>
		/// このクラスのデフォルトのコンストラクタです
		/// </summary>
		public C130103()
		{
            ValueKinoID = KinoItem.TimeraceTotal;
			ValueCyohyoID = Cyohyo.C130103;
            LogTitle = "130103\t任意タイムレース集計\tリザルトリスト（タイムレースその他）";
		}

		#endregion
	}
}
