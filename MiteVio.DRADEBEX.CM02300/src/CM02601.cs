/*
 * Reuses the record table but reads LIST as a dictionary from event name to record list. It shows
 * the event column and adds each list's rows with its key in that column. A missing or differently
 * typed LIST shows no rows.
 */
using System.Collections.Generic;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM02601
{
    /// <summary>
    /// 歴代記録 (合体した競技): 合体の元の競技ごとの歴代記録の表を見せるダイアログ。
    /// 共有データ LIST (競技名 → List&lt;CM02600DataUnit&gt; の Dictionary) と KIROKUKUBUN を見せる。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM02601")]
    public class CM02601 : CM02600.CM02600
    {
        public override string PageId
        {
            get { return "CM02601"; }
        }

        protected override void ShowRecords(object list, int kirokukubun)
        {
            this.gridRecords.Columns[0].Visible = true;
            foreach (KeyValuePair<string, List<CM02600DataUnit>> kyogi in (list as Dictionary<string, List<CM02600DataUnit>>) ?? new Dictionary<string, List<CM02600DataUnit>>())
            {
                this.AddRows(kyogi.Key, kyogi.Value, kirokukubun);
            }
        }
    }
}
