/*
 * Sets up a print job for the roll-call competitor start list. The constructor fixes the log title
 * and the function and report identifiers held by BaseInfo. Each public property is a write-only
 * setter that stores the caller's value in the matching protected base field, such as the meet,
 * event, sub number, round, heat, revision and reprint flags, sort text and result DataSet, for
 * the base class to read later.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.RollCall
{
    /// <summary>
    /// 印刷データを作成するクラスです。
    /// </summary>
    public class C080101 : BaseInfo
    {
        ///<summary> ロールコールの印刷処理クラス </summary>
        public C080101()
            : base()
        {
            // The log title has three tab-separated parts: the report number, the function name
            // and the report name.
            LogTitle = "080101\tロールコール\t競技者スタートリスト";
            ValueKinoID = KinoItem.RollCall;
            ValueCyohyoID = Cyohyo.C080101;
        }

        #region プロパティ

        /// <summary>大会No</summary>
        public Int32 TAIKAINO
        {
            // These properties have setters only, so once a value is set it can be read back only
            // through the base-class field.
            set
            {
                ValueTAIKAINO = value;
            }
        }

        /// <summary>競技No</summary>
        public Int32 KYOGINO
        {
            set
            {
                ValueKYOGINO = value;
            }
        }

        /// <summary>競技番号SUBNO</summary>
        public Int32 SUBNO
        {
            set
            {
                ValueSubNo = value;
            }
        }

        /// <summary>ラウンド</summary>
        public Int32 ROUNDNO
        {
            set
            {
                ValueRoundNO = value;
            }
        }

        /// <summary>組</summary>
        public Int32 KUMI
        {
            set
            {
                ValueKumiNo = value;
            }
        }

        /// <summary>改訂フラグ</summary>
        public Boolean KAITEI
        {
            set
            {
                ValueKaitei = value;
            }
        }

        /// <summary>再発行フラグ</summary>
        public Boolean SAIHAKKOU
        {
            set
            {
                ValueRePrint = value;
            }
        }

        /// <summary>備考</summary>
        public String BIKO_SORT_STR
        {
            set
            {
                ValueBikoSortStr = value;
            }
        }

        /// <summary>出力データセット</summary>
        public System.Data.DataSet ResultSet
        {
            set { ValueDataSet = value; }
        }
        #endregion
    }
}
