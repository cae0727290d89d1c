/*
 * Loads the MeasurementDivision code group through XmlGroup.GetXmlList when constructed and
 * exposes the Auto and Manual keys under which its two entries are looked up.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using System.Windows.Forms;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// 「計測区分」に関する情報を操作するクラスです。
    /// </summary>
    /// <remarks>
    /// transformの変換前の値に使用するとデータベースへの登録ができなくなります。
    /// このクラスは変換後の性別の値の表現のために使用してください。
    /// つまり、画面上に計測区分の値を表示する機能で用いるということです。
    /// また、CONTINUEやALLENTRYの「計測区分」以外の項目であれば、登録時に使用しても問題ありません。
    /// </remarks>
    internal class MeasurementDivision : XmlGroup
    {
        private const string GroupTitle = "MeasurementDivision";

        /// <summary>
        /// These key strings are what GetCode takes to return a numeric code, as ConvertKiroku does
        /// for both of them.
        /// </summary>
        internal const string ID_Auto = "Auto";
        internal const string ID_Manual = "Manual";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        internal MeasurementDivision()
        {
            try
            {
                GetXmlList(GroupTitle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        internal void ConvertKiroku(DataView MainView, string FirldKiroku, string FieldKirokuFLG)
        {
            try
            {
                // Each key is resolved through GetCode, which reads the group loaded in the
                // constructor.
                int idManual = GetCode( ID_Manual );
                int idAuto = GetCode( ID_Auto );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
