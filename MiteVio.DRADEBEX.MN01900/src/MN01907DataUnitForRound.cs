/*
 * Holds one round of a competition for the record-inquiry screen as a plain set of fields, each
 * with a getter and a setter and no logic. There is no constructor, so every value starts at its
 * default (zero for numbers and null for strings) until a caller sets it. Unlike MN01907DataUnit,
 * it carries no group, lap or host data and derives no display text of its own.
 */
using MiteVio.DRADEBEX.CoreGadgets;

namespace MiteVio.DRADEBEX.MN01900
{
    /*---------------------------------------------------
     * 記録照会（大会）　競技データプロパティクラス
     * 【クラス概要】
     * 競技データを格納する。
     * ================================================= */

    /// <summary>
    /// ＲＯＵＮＤデータ格納用クラス
    /// </summary>
    internal class MN01907DataUnitForRound
    {
        #region プライベート変数定義

        /// <summary>
        /// Fields are only read and written through the properties. Nothing here checks ranges or
        /// keeps fields consistent with each other.
        /// </summary>
        private int kyogino;
        private int subno;
        private int roundno;
        private string roundmei;
        private int kumisuu;
        private int kuminoninzuu;
        private string hiduke;
        /// <summary>
        /// The round start and end times and the date are strings, passed through without parsing.
        /// </summary>
        private string kaisi;
        private string syosyu;
        /// <summary>
        /// tyakudori and plus are raw numbers here. Unlike in MN01907DataUnit, no formatted pair
        /// such as "2+3" is built, and int.MinValue gets no special handling.
        /// </summary>
        private int tyakudori;
        private int plus;
        /// <summary>
        /// basyo holds the round venue as stored, and no venue title is looked up here.
        /// </summary>
        private string basyo;
        private int kumiwakeflg;
        private int rollcallflg;
        private int kyogiflg;
        private string kyogimei;
        private string kyogikana;
        /// <summary>
        /// kyogiseisiki has no counterpart in MN01907DataUnit, so it is only available on round
        /// rows.
        /// </summary>
        private string kyogiseisiki;
        private int seibetuno;
        private int syumokuno;
        private string syumokumei;
        private int kirokukubun;
        private int syumokukubun;
        private string submei;
        private int subkirokukubun;
        private int subsyumokukubun;
        /// <summary>
        /// gattaiflg is stored as given, and this class neither tests nor changes it.
        /// </summary>
        private int gattaiflg;
        /// <summary>
        /// The two display strings are separate from the int flags kyogiflg and rollcallflg.
        /// Setting one never updates the other, so whoever fills the row sets each of them on its
        /// own.
        /// </summary>
        private string dispKyogiflg;
        private string dispRollcallFlg;

        #endregion

        #region プロパティ

        /// <summary>
        /// 競技会NO
        /// 編集不可
        /// </summary>
        public int KYOGINO
        {
            get { return kyogino; }
            set { kyogino = value; }
        }

        /// <summary>
        /// ＳＵＢＮＯ
        /// 編集不可
        /// </summary>
        public int SUBNO
        {
            get { return subno; }
            set { subno = value; }
        }

        /// <summary>
        /// 競技会内ＲＯＵＮＤＮＯ
        /// </summary>
        public int ROUNDNO
        {
            get { return roundno; }
            set { roundno = value; }
        }

        /// <summary>
        /// 競技会内ＲＯＵＮＤ名称
        /// </summary>
        public string ROUNDMEI
        {
            get { return roundmei; }
            set { roundmei = value; }
        }

        /// <summary>
        /// 競技会内ＲＯＵＮＤ組数
        /// </summary>
        public int KUMISUU
        {
            get { return kumisuu; }
            set { kumisuu = value; }
        }
        
        /// <summary>
        /// 競技会内ＲＯＵＮＤ組人数
        /// </summary>
        public int KUMINONINZUU
        {
            get { return kuminoninzuu; }
            set { kuminoninzuu = value; }
        }
 
        /// <summary>
        /// 競技月日
        /// </summary>
        public string HIDUKE
        {
            get { return hiduke; }
            set { hiduke = value; }
        }
 
        /// <summary>
        /// 競技会内ＲＯＵＮＤ開始時刻
        /// </summary>
        public string KAISI
        {
            // KAISI and SYOSYU hold the round start and end times, as ROUNDKAISI and ROUNDSYOSYU
            // do in MN01907DataUnit.
            get { return kaisi; }
            set { kaisi = value; }
        }
 
        /// <summary>
        /// 競技会内ＲＯＵＮＤ終了時刻
        /// </summary>
        public string SYOSYU
        {
            get { return syosyu; }
            set { syosyu = value; }
        }
 
        /// <summary>
        /// 着取り
        /// </summary>
        public int TYAKUDORI
        {
            get { return tyakudori; }
            set { tyakudori = value; }
        }

        /// <summary>
        /// プラス
        /// </summary>
        public int PLUS
        {
            get { return plus; }
            set { plus = value; }
        }

        /// <summary>
        /// 競技会内ＲＯＵＮＤ基礎会場
        /// </summary>
        public string BASYO
        {
            get { return basyo; }
            set { basyo = value; }
        }
 
        /// <summary>
        /// 競技会内ＲＯＵＮＤ組分けﾌﾗｸﾞ
        /// </summary>
        public int KUMIWAKEFLG
        {
            get { return kumiwakeflg; }
            set { kumiwakeflg = value; }
        }
 
        /// <summary>
        /// 競技会内ＲＯＵＮＤ点呼ﾌﾗｸﾞ
        /// </summary>
        public int ROLLCALLFLG
        {
            get { return rollcallflg; }
            set { rollcallflg = value; }
        }
 
        /// <summary>
        /// 競技会内ＲＯＵＮＤ競技会順ﾌﾗｸﾞ
        /// </summary>
        public int KYOGIFLG
        {
            // KYOGIFLG is the int flag, and its display text is kept separately in DispKyogiflg.
            get { return kyogiflg; }
            set { kyogiflg = value; }
        }

        /// <summary>
        /// 競技会名
        /// </summary>
        public string KYOGIMEI
        {
            get { return kyogimei; }
            set { kyogimei = value; }
        }

        /// <summary>
        /// 競技会名称（カナ）
        /// </summary>
        public string KYOGIKANA
        {
            get { return kyogikana; }
            set { kyogikana = value; }
        }
        
        /// <summary>
        /// 競技会名（正式）
        /// </summary>
        public string KYOGISEISIKI
        {
            get { return kyogiseisiki; }
            set { kyogiseisiki = value; }
        }

        /// <summary>
        /// 性別№
        /// </summary>
        public int SEIBETUNO
        {
            get { return seibetuno; }
            set { seibetuno = value; }
        }
        
        /// <summary>
        /// 競技種目NO
        /// </summary>
        public int SYUMOKUNO
        {
            get { return syumokuno; }
            set { syumokuno = value; }
        }
        
        /// <summary>
        /// 記録区分
        /// </summary>
        public int KIROKUKUBUN
        {
            get { return kirokukubun; }
            set { kirokukubun = value; }
        }
        
        /// <summary>
        /// 競技種別区分
        /// </summary>
        public int SYUMOKUKUBUN
        {
            // SYUMOKUKUBUN is the raw event-type code. Unlike MN01907DataUnit, this class offers
            // no road race or relay test.
            get { return syumokukubun; }
            set { syumokukubun = value; }
        }

        /// <summary>
        /// 同時実施競技種目名称
        /// </summary>
        public string SUBMEI
        {
            get { return submei; }
            set { submei = value; }
        }

        /// <summary>
        /// 同時実施区分
        /// </summary>
        public int SUBKIROKUKUBUN
        {
            get { return subkirokukubun; }
            set { subkirokukubun = value; }
        }

        /// <summary>
        /// 同時実施種別区分
        /// </summary>
        public int SUBSYUMOKUKUBUN
        {
            get { return subsyumokukubun; }
            set { subsyumokukubun = value; }
        }

        /// <summary>
        /// 合体ﾌﾗｸﾞ
        /// </summary>
        public int GATTAIFLG
        {
            // GATTAIFLG is only a pass-through, and no property here derives anything from it.
            get { return gattaiflg; }
            set { gattaiflg = value; }
        }

        /// <summary>
        /// 表示用競技会順ラベルのＳＱＬ
        /// </summary>
        public string DispKyogiflg
        {
            // Returns whatever string was last set, or null if it was never set.
            get { return dispKyogiflg; }
            set { dispKyogiflg = value; }
        }

        /// <summary>
        /// 表示用点呼ラベルのＳＱＬ
        /// </summary>
        public string DispRollcallFlg
        {
            // Like DispKyogiflg, this is null until a caller sets it.
            get { return dispRollcallFlg; }
            set { dispRollcallFlg = value; }
        }
        #endregion
    }
}
