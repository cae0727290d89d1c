/*
 * Loads the code group titled EventCategories through XmlGroup.GetXmlList when constructed, so an
 * instance is ready for lookups as soon as it exists. The five ID_ constants are the keys of the
 * track, jump, throwing, road race and mixed entries.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// 「シート種類」に関する情報を操作するクラスです。
    /// </summary>
    /// <remarks>
    /// transformの変換前の値に使用するとデータベースへの登録ができなくなります。
    /// このクラスは変換後の性別の値の表現のために使用してください。
    /// つまり、画面上にシート種類の値を表示する機能で用いるということです。
    /// また、CONTINUEやALLENTRYの「シート種類」以外の項目であれば、登録時に使用しても問題ありません。
    /// </remarks>
    internal class EventCategories : XmlGroup
    {
        private const string GroupTitle = "EventCategories";

        internal const string ID_Track = "Track";
        internal const string ID_Jump = "Jump";
        internal const string ID_Throwing = "Throwing";
        internal const string ID_Roadrace = "Roadrace";
        internal const string ID_Mixed = "Mixed";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        internal EventCategories()
        {
            try
            {
                // A failure while loading the group is rethrown, so no half-built instance is
                // returned.
                GetXmlList(GroupTitle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
