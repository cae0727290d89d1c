/*
 * Loads the Sexes code group through XmlGroup.GetXmlList when constructed. The three ID_ keys name
 * the male, female and mixed entries, and the affiliation list print turns the first two into
 * numeric codes with GetCode.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// 性別に関する情報を操作するクラスです。
    /// </summary>
    /// <remarks>
    /// transformの変換前の値に使用するとデータベースへの登録ができなくなります。
    /// このクラスは変換後の性別の値の表現のために使用してください。
    /// つまり、画面上に性別の値を表示する機能で用いるということです。
    /// また、CONTINUEやALLENTRYの「性別」以外の項目であれば、登録時に使用しても問題ありません。
    /// </remarks>
    internal class Sexes : XmlGroup
    {
        private const string GroupTitle = "Sexes";

        internal const string ID_Male = "Male";
        internal const string ID_Female = "Female";
        internal const string ID_Mixed = "Mixed";         

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        internal Sexes()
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
    }
}
