/*
 * Loads the RoundCode group through XmlGroup.GetXmlList when constructed and exposes keys for
 * eight round kinds: three preliminaries, quarterfinal, semifinal, final and two time race
 * entries. GetTitleKana reads one further attribute of an entry through GenericCodeMap, using the
 * same group title as the constructor.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// トラック種目のラウンドコードに関する情報を操作するクラスです。
    /// </summary>
    /// <remarks>
    /// transformの変換前の値に使用するとデータベースへの登録ができなくなります。
    /// このクラスは変換後の性別の値の表現のために使用してください。
    /// つまり、画面上にラウンドコードの値を表示する機能で用いるということです。
    /// また、CONTINUEやALLENTRYの「ラウンドコード」以外の項目であれば、登録時に使用しても問題ありません。
    /// </remarks>
    internal class RoundCode : XmlGroup
    {
        private const string GroupTitle = "RoundCode";
       
        internal const string ID_FirstPreliminary = "FirstPreliminary";
        internal const string ID_SecondPreliminary = "SecondPreliminary";
        internal const string ID_ThirdPreliminary = "ThirdPreliminary";
        internal const string ID_Quarterfinal = "Quarterfinal";
        internal const string ID_Semifinal = "Semifinal";
        internal const string ID_Final = "Final";      
        internal const string ID_TimeRace = "TimeRace";
        internal const string ID_TimeRace2 = "TimeRace2";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        internal RoundCode()
        {
            try
            {
                List<string> optList = new List<string>();
                optList.Add(ID_FirstPreliminary);
                optList.Add(ID_SecondPreliminary);
                optList.Add(ID_ThirdPreliminary);
                optList.Add(ID_Quarterfinal);
                optList.Add(ID_Semifinal);
                optList.Add(ID_Final);
                optList.Add(ID_TimeRace);
                optList.Add(ID_TimeRace2);


                GetXmlList(GroupTitle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the TitleKana attribute of one round; id is expected to be one of the ID_
        /// constants and is passed to GetValue unchanged.
        /// </summary>
        internal string GetTitleKana(string id)
        {
            try
            {
                // The lookup goes group by title, then entry by id, then the optional value named
                // TitleKana, and the result is returned as given.
                string strTitleKana =  GenericCodeMap.GroupOf(GroupTitle).GetValue(id).OptionalValueOf("TitleKana");
                return strTitleKana;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
