/*
 * Holds one row of competition schedule data for the record-inquiry screen. The row is copied from
 * an SQL_SEL111dUnit row and, when a lap row is given, also from an SQL_SEL111eUnit row. Most
 * properties read and write a backing field directly. A few read-only properties turn raw codes
 * into display text or yes/no tests: TyakudoriAndPlus formats the qualifying numbers,
 * LapStatusString picks a lap status label from host names and lap flags, and KYOGIBASYO turns the
 * group venue code into a name. The event-type tests and the venue lookup go through shared code
 * maps, so their answers depend on what those maps hold.
 */
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using System;
using System.Data;
using System.Collections.Generic;

namespace MiteVio.DRADEBEX.MN01900
{
    /*---------------------------------------------------
     * 記録照会（大会）　競技データプロパティクラス
     * 【クラス概要】
     * 競技データを格納する。
     * ================================================= */

    /// <summary>
    /// 競技一覧取得データ格納クラス
    /// </summary>
    internal class MN01907DataUnit
    {
        #region プライベート変数定義

        /// <summary>
        /// Every field is set by one of the two constructors. After that the class does no
        /// checking, so any setter can change a value that a derived property reads.
        /// </summary>
        private int _kyogino;
        private int _subno;
        private int _roundno;
        private int _kumino;
        private string _roundmei;
        private int _kumisuu;
        private int _kuminoninzuu;
        /// <summary>
        /// Dates and times are kept as strings exactly as read from the query row, and this class
        /// parses none of them.
        /// </summary>
        private string _hiduke;
        private string _roundkaisi;
        private string _roundsyosyu;
        private string _kumikaisi;
        private string _kumisyosyu;
        /// <summary>
        /// _tyakudori and _plus use int.MinValue as a no-value marker, which TyakudoriAndPlus turns
        /// into a dash.
        /// </summary>
        private int _tyakudori;
        private int _plus;
        private string _roundbasyo;
        /// <summary>
        /// _kumibasyo is a venue code that KYOGIBASYO turns into a display title, while _roundbasyo
        /// is only passed through.
        /// </summary>
        private string _kumibasyo;
        /// <summary>
        /// _tukakiroku and _starttime are decimals copied as they are, and nothing in this class
        /// rounds or formats them.
        /// </summary>
        private decimal _tukakiroku;
        private int _kumiwakeflg;
        private int _roundrollcallflg;
        private int _roundkyogiflg;
        private string _roundhost;
        private int _kumirollcallflg;
        private int _kumikyogiflg;
        private string _kumihost;
        private decimal _starttime;
        private string _kyogimei;
        private string _kyogikana;
        private int _seibetuno;
        private int _syumokuno;
        private string _syumokumei;
        private int _kirokukubun;
        /// <summary>
        /// _syumokukubun is the code that IsRoadRace, IsLongRelayRace and IsRelayOrLongRelayRace
        /// look up in AthleticEventMap.
        /// </summary>
        private int _syumokukubun;
        private string _submei;
        private int _subkirokukubun;
        private int _subsyumokukubun;
        /// <summary>
        /// The lap fields from here to _lap_host2 come only from the lap row. The one-argument
        /// constructor sets the numbers to -1 and the strings to empty, so such a row reads as
        /// having no lap.
        /// </summary>
        private int _lapno;
        private string _lapmei;
        private int _lapid;
        private int _lap_kyogiflg;
        private string _lap_host;
        private int _lap_kyogiflg2;
        private string _lap_host2;
        /// <summary>
        /// _kinouflg and _syubetumei are set from the schedule row by both constructors.
        /// </summary>
        private int _kinouflg;
        private string _syubetumei;

        #endregion

        #region プロパティ

        /// <summary>
        /// 競技会NO
        /// 編集不可
        /// </summary>
        public int KYOGINO
        {
            get { return _kyogino; }
            set{ _kyogino = value; }
        }

        /// <summary>
        /// 競技ＳＵＢNO
        /// 編集不可
        /// </summary>
        public int SUBNO
        {
            get { return _subno; }
            set { _subno = value; }
        }

        /// <summary>
        /// 競技会内ラウンドNO
        /// 編集不可
        /// </summary>
        public int ROUNDNO
        {
            get { return _roundno; }
            set { _roundno = value; }
        }
       
        /// <summary>
        /// 競技会内組NO
        /// </summary>
        public int KUMINO
        {
            get { return _kumino; }
            set { _kumino = value; }
        }

        /// <summary>
        /// 大会内ラウンド名称
        /// </summary>
        public string ROUNDMEI
        {
            get { return _roundmei; }
            set { _roundmei = value; }
        }

        /// <summary>
        /// 競技会内組数
        /// </summary>
        public int KUMISUU
        {
            get { return _kumisuu; }
            set { _kumisuu = value; }
        }
        
        /// <summary>
        /// 競技会内組人数
        /// </summary>
        public int KUMINONINZUU
        {
            get { return _kuminoninzuu; }
            set { _kuminoninzuu = value; }
        }
 
        /// <summary>
        /// 競技月日
        /// </summary>
        public string HIDUKE
        {
            get { return _hiduke; }
            set { _hiduke = value; }
        }
 
        /// <summary>
        /// 大会内ラウンド開始時刻
        /// </summary>
        public string ROUNDKAISI
        {
            get { return _roundkaisi; }
            set { _roundkaisi = value; }
        }
 
        /// <summary>
        /// 大会内ラウンド終了時刻
        /// </summary>
        public string ROUNDSYOSYU
        {
            get { return _roundsyosyu; }
            set { _roundsyosyu = value; }
        }
 
        /// <summary>
        /// 競技会内組開始時刻
        /// </summary>
        public string KUMIKAISI
        {
            get { return _kumikaisi; }
            set { _kumikaisi = value; }
        }
 
        /// <summary>
        /// 競技会内組終了時刻
        /// </summary>
        public string KUMISYOSYU
        {
            get { return _kumisyosyu; }
            set { _kumisyosyu = value; }
        }

        /// <summary>
        /// 着取り
        /// </summary>
        public int TYAKUDORI
        {
            get { return _tyakudori; }
            set { _tyakudori = value; }
        }
        
        /// <summary>
        /// プラス
        /// </summary>
        public int PLUS
        {
            get { return _plus; }
            set { _plus = value; }
        }

        /// <summary>
        /// 大会内ラウンド基礎会場
        /// </summary>
        public string ROUNDBASYO
        {
            get { return _roundbasyo; }
            set { _roundbasyo = value; }
        }

        /// <summary>
        /// 競技会内組会場
        /// </summary>
        public string KUMIBASYO
        {
            get { return _kumibasyo; }
            set { _kumibasyo = value; }
        }
 
        /// <summary>
        /// 積算記録
        /// </summary>
        public decimal TUKAKIROKU
        {
            get { return _tukakiroku; }
            set { _tukakiroku = value; }
        }
 
        /// <summary>
        /// 競技会内組分けﾌﾗｸﾞ
        /// </summary>
        public int KUMIWAKEFLG
        {
            get { return _kumiwakeflg; }
            set { _kumiwakeflg = value; }
        }
 
        /// <summary>
        /// 大会内ラウンド点呼ﾌﾗｸﾞ
        /// </summary>
        public int ROUNDROLLCALLFLG
        {
            get { return _roundrollcallflg; }
            set { _roundrollcallflg = value; }
        }
 
        /// <summary>
        /// 大会内ﾗｳﾝﾄﾞ競技会ﾌﾗｸﾞ
        /// </summary>
        public int ROUNDKYOGIFLG
        {
            get { return _roundkyogiflg; }
            set { _roundkyogiflg = value; }
        }
 
        /// <summary>
        /// 大会内ﾗｳﾝﾄﾞﾎｽﾄ
        /// </summary>
        public string ROUNDHOST
        {
            get { return _roundhost; }
            set { _roundhost = value; }
        }
 
        /// <summary>
        /// 競技会内組点呼ﾌﾗｸﾞ
        /// </summary>
        public int KUMIROLLCALLFLG
        {
            get { return _kumirollcallflg; }
            set { _kumirollcallflg = value; }
        }
 
        /// <summary>
        /// 競技会内組競技会ﾌﾗｸﾞ
        /// </summary>
        public int KUMIKYOGIFLG
        {
            get { return _kumikyogiflg; }
            set { _kumikyogiflg = value; }
        }
 
        /// <summary>
        /// 競技会内組ﾎｽﾄ
        /// </summary>
        public string KUMIHOST
        {
            get { return _kumihost; }
            set { _kumihost = value; }
        }
 
        /// <summary>
        /// 開始時刻
        /// </summary>
        public decimal STARTTIME
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        /// <summary>
        /// 競技会名
        /// </summary>
        public string KYOGIMEI
        {
            get { return _kyogimei; }
            set { _kyogimei = value; }
        }

        /// <summary>
        /// 競技会名称（カナ）
        /// </summary>
        public string KYOGIKANA
        {
            get { return _kyogikana; }
            set { _kyogikana = value; }
        }
       
        /// <summary>
        /// 性別№
        /// </summary>
        public int SEIBETUNO
        {
            get { return _seibetuno; }
            set { _seibetuno = value; }
        }
        
        /// <summary>
        /// 競技種目NO
        /// </summary>
        public int SYUMOKUNO
        {
            get { return _syumokuno; }
            set { _syumokuno = value; }
        }
        
        /// <summary>
        /// 競技種目名称
        /// </summary>
        public string SYUMOKUMEI
        {
            get { return _syumokumei; }
            set { _syumokumei = value; }
        }
        
        /// <summary>
        /// 記録区分
        /// </summary>
        public int KIROKUKUBUN
        {
            get { return _kirokukubun; }
            set { _kirokukubun = value; }
        }
        
        /// <summary>
        /// 競技種別区分
        /// </summary>
        public int SYUMOKUKUBUN
        {
            get { return _syumokukubun; }
            set { _syumokukubun = value; }
        }

        /// <summary>
        /// 同時実施競技種目名称
        /// </summary>
        public string SUBMEI
        {
            get { return _submei; }
            set { _submei = value; }
        }

        /// <summary>
        /// 同時実施区分
        /// </summary>
        public int SUBKIROKUKUBUN
        {
            get { return _subkirokukubun; }
            set { _subkirokukubun = value; }
        }

        /// <summary>
        /// 同時実施区別区分
        /// </summary>
        public int SUBSYUMOKUKUBUN
        {
            get { return _subsyumokukubun; }
            set { _subsyumokukubun = value; }
        }

        /// <summary>
        /// 機能ﾌﾗｸﾞ
        /// </summary>
        public int KINOUFLG
        {
            get { return _kinouflg; }
            set { _kinouflg = value; }
        }

        /// <summary>
        /// ラップ順位記録候補管理No
        /// </summary>
        public int LAPNO
        {
            get { return _lapno; }
            set { _lapno = value; }
        }

        /// <summary>
        /// ラップ名称
        /// </summary>
        public string LAPMEI
        {
            get { return _lapmei; }
            set { _lapmei = value; }
        }

        /// <summary>
        /// ラップ識別Id
        /// </summary>
        public int LAPID
        {
            get { return _lapid; }
            set { _lapid = value; }
        }

        /// <summary>
        /// ラップ１つ目協議確定フラグ
        /// </summary>
        public int LAP_KYOGIFLG
        {
            get { return _lap_kyogiflg; }
            set { _lap_kyogiflg = value; }
        }

        /// <summary>
        /// ラップ１つ目ホスト名
        /// </summary>
        public string LAP_HOST
        {
            get { return _lap_host; }
            set { _lap_host = value; }
        }

        /// <summary>
        /// ラップ２つ目協議確定フラグ
        /// </summary>
        public int LAP_KYOGIFLG2
        {
            get { return _lap_kyogiflg2; }
            set { _lap_kyogiflg2 = value; }
        }

        /// <summary>
        /// ラップ２つ目ホスト名
        /// </summary>
        public string LAP_HOST2
        {
            get { return _lap_host2; }
            set { _lap_host2 = value; }
        }

        #endregion

        #region プロパティ等関連

        /// <summary>
        /// 着取と付加記録をセットする。
        /// </summary>
        public String TyakudoriAndPlus
        {
            get
            {
                // Starts as a dash, so missing or all-zero values show as "-".
                String tyakudori_etcrecord = "-";
                // Both values must be present; if either is int.MinValue, the dash is kept.
                if (_tyakudori != int.MinValue && _plus != int.MinValue)
                {
                    // A pair of zeros also keeps the dash, and any non-zero side is enough to
                    // print the pair.
                    if (_tyakudori != 0 || _plus != 0)
                    {
                        // For example, 2 and 3 give "2+3", and 0 and 1 give "0+1".
                        tyakudori_etcrecord = _tyakudori + "+" + _plus;
                    }
                }

                return tyakudori_etcrecord;
            }
        }

        /// <summary>
        /// ホスト名の終端を取得する。
        /// </summary>
        private string GetTailHostName(string nowHostName)
        {
            // Null or empty input gives an empty string, so callers can test the result with
            // IsNullOrEmpty alone.
            if (string.IsNullOrEmpty(nowHostName))
            {
                return string.Empty;
            }

            List<string> hostNameSplitList = new List<string>();

            // Splits the comma-separated list and keeps the last piece. For example, "a,b,c" gives
            // "c" and "a" gives "a", while "a," gives an empty string because Split keeps the
            // trailing empty part.
            hostNameSplitList.AddRange(nowHostName.Split(new [] { ',' }));

            if (hostNameSplitList.Count == 0)
            {
                return nowHostName;
            }

            return hostNameSplitList[hostNameSplitList.Count - 1];
        }

        /// <summary>
        /// 入力済みかどうかを持つ。
        /// </summary>
        public string LapStatusString
        {
            get
            {
                string stateMenNinputString = string.Empty;

                // Only the last host in each comma-separated list is used.
                string hostName = GetTailHostName(_lap_host);
                // A first-lap host equal to PrimaryGears.HostName is blanked, so it is not shown
                // as the status. The second-lap host is never compared this way.
                if (!string.IsNullOrEmpty(hostName) && hostName.Equals(CoreGadgets.PrimaryGears.HostName))
                {
                    hostName = "";
                }

                string hostName2 = GetTailHostName(_lap_host2);

                // A host name, when present, wins over every flag-based label. If both host names
                // are present, the second-lap host is shown.
                if (!string.IsNullOrEmpty(hostName) || !string.IsNullOrEmpty(hostName2))
                {
                    stateMenNinputString = string.IsNullOrEmpty(hostName2) ? hostName : hostName2;
                }
                else if(this._lap_kyogiflg2 == GenericCodeMap.GroupOf("LapState")["Determined"].Code)
                {
                    stateMenNinputString = GenericCodeMap.GroupOf("LapState")["Determined"].Title;
                }
                else if (this._lap_kyogiflg2 == GenericCodeMap.GroupOf("LapState")["UnderDiscussion"].Code)
                {
                    stateMenNinputString = GenericCodeMap.GroupOf("LapState")["UnderDiscussion"].Title;
                }
                else if (this._lap_kyogiflg2 == GenericCodeMap.GroupOf("LapState")["Modified"].Code)
                {
                    stateMenNinputString = GenericCodeMap.GroupOf("LapState")["Modified"].Title;
                }
                else if (this._lap_kyogiflg == GenericCodeMap.GroupOf("LapState")["Modified"].Code)
                {
                    stateMenNinputString = GenericCodeMap.GroupOf("LapState")["Modified"].Title;
                }
                else if (this._lap_kyogiflg == GenericCodeMap.GroupOf("LapState")["ExistsResult"].Code)
                {
                    stateMenNinputString = GenericCodeMap.GroupOf("LapState")["ExistsResult"].Title;
                }
                else
                {
                    // No match gives an empty string. A row built without a lap row has flags of
                    // -1, so it shows a label only if -1 equals one of these LapState codes.
                    stateMenNinputString = "";
                }

                return stateMenNinputString;
            }
        }

        /// <summary>ロードレースかどうか</summary>
        public bool IsRoadRace
        {
            // Looks up the event-type entry for _syumokukubun and compares its category id with
            // "Roadrace". The comparison is case-sensitive.
            get { return AthleticEventMap.GetValue(_syumokukubun).Category.Id.Equals("Roadrace"); }
        }

        /// <summary>駅伝かどうか</summary>
        public bool IsLongRelayRace
        {
            // True only when _syumokukubun equals the code of the LongRelayRace entry.
            get { return _syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code; }
        }

        public bool IsRelayOrLongRelayRace
        {
            get
            {
                // True when the code matches either the LongRelayRace or the Relay entry, so a
                // long relay race also counts here.
                return (_syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code
                        || _syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code);
            }
        }

        /// <summary>一体競技かどうか</summary>
        public bool IsIntegrate
        {
            // Tests the lap id for zero. Rows built without a lap row have -1, so for them this is
            // always false.
            get { return _lapid == 0; }
        }

        /// <summary>混合かどうか</summary>
        public bool IsMixed
        {
            // True for any positive SUB number; zero or a negative value gives false.
            get { return _subno > 0; }
        }

        /// <summary>競技会場名称取得</summary>
        public string KYOGIBASYO
        {
            get
            {
                try
                {
                    // Uses the group venue code, not the round venue code. An empty code gives an
                    // empty name, and any exception from the lookup or the cast also gives an
                    // empty string.
                    return string.IsNullOrEmpty(_kumibasyo) ? "" : ((GenericCodeValue)EventPlaceMap.GetValueOfCode(_kumibasyo)).Title;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }


        /// <summary>
        /// Passes through the type name copied from the schedule row.
        /// </summary>
        public string SYUBETUMEI
        {
            get { return _syubetumei; }
            set { _syubetumei = value; }
        }

        #endregion

        #region パブリック メソッド


        /// <summary>
        /// Builds a row with no lap data. All schedule fields are copied from the query row, and
        /// the lap fields get the no-lap markers.
        /// </summary>
        public MN01907DataUnit(
                    CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL111dUnit unit
                    )
        {
            _kyogino = unit.KYOGINO;
            _subno = unit.SUBNO;
            _roundno = unit.ROUNDNO;
            _kumino = unit.KUMINO;
            _roundmei = unit.ROUNDMEI;
            _kumisuu = unit.KUMISUU;
            _kuminoninzuu = unit.KUMINONINZUU;
            _hiduke = unit.HIDUKE;
            _roundkaisi = unit.ROUNDKAISI;
            _roundsyosyu = unit.ROUNDSYOSYU;
            _kumikaisi = unit.KUMIKAISI;
            _kumisyosyu = unit.KUMISYOSYU;
            _tyakudori = unit.TYAKUDORI;
            _plus = unit.PLUS;
            _roundbasyo = unit.ROUNDBASYO;
            _kumibasyo = unit.KUMIBASYO;
            _tukakiroku = unit.TUKAKIROKU;
            _kumiwakeflg = unit.KUMIWAKEFLG;
            _roundrollcallflg = unit.ROUNDROLLCALLFLG;
            _roundkyogiflg = unit.ROUNDKYOGIFLG;
            _roundhost = unit.ROUNDHOST;
            _kumirollcallflg = unit.KUMIROLLCALLFLG;
            _kumikyogiflg = unit.KUMIKYOGIFLG;
            _kumihost = unit.KUMIHOST;
            _starttime = unit.STARTTIME;
            _kyogimei = unit.KYOGIMEI;
            _kyogikana = unit.KYOGIKANA;
            _seibetuno = unit.SEIBETUNO;
            _syumokuno = unit.SYUMOKUNO;
            _syumokumei = unit.SYUMOKUMEI;
            _kirokukubun = unit.KIROKUKUBUN;
            _syumokukubun = unit.SYUMOKUKUBUN;
            _submei = unit.SUBMEI;
            _subkirokukubun = unit.SUBKIROKUKUBUN;
            _subsyumokukubun =unit.SUBSYUMOKUKUBUN;

            // -1 for numbers and empty strings mark the absence of a lap row, and IsIntegrate and
            // LapStatusString read these values.
            _lapno = -1;
            _lapmei = string.Empty;
            _lapid = -1;
            _lap_kyogiflg = -1;
            _lap_host = string.Empty;
            _lap_kyogiflg2 = -1;
            _lap_host2 = string.Empty;

            _kinouflg = unit.KINOUFLG;
                        
            _syubetumei = unit.SYUBETUMEI;
        }

        /// <summary>
        /// Builds a row for one lap. The schedule fields are copied the same way as in the
        /// one-argument constructor, and the lap fields come from lapUnit.
        /// </summary>
        public MN01907DataUnit(
                    CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL111dUnit unit,
                    CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL111eUnit lapUnit
                    )
        {
            _kyogino = unit.KYOGINO;
            _subno = unit.SUBNO;
            _roundno = unit.ROUNDNO;
            _kumino = unit.KUMINO;
            _roundmei = unit.ROUNDMEI;
            _kumisuu = unit.KUMISUU;
            _kuminoninzuu = unit.KUMINONINZUU;
            _hiduke = unit.HIDUKE;
            _roundkaisi = unit.ROUNDKAISI;
            _roundsyosyu = unit.ROUNDSYOSYU;
            _kumikaisi = unit.KUMIKAISI;
            _kumisyosyu = unit.KUMISYOSYU;
            _tyakudori = unit.TYAKUDORI;
            _plus = unit.PLUS;
            _roundbasyo = unit.ROUNDBASYO;
            _kumibasyo = unit.KUMIBASYO;
            _tukakiroku = unit.TUKAKIROKU;
            _kumiwakeflg = unit.KUMIWAKEFLG;
            _roundrollcallflg = unit.ROUNDROLLCALLFLG;
            _roundkyogiflg = unit.ROUNDKYOGIFLG;
            _roundhost = unit.ROUNDHOST;
            _kumirollcallflg = unit.KUMIROLLCALLFLG;
            _kumikyogiflg = unit.KUMIKYOGIFLG;
            _kumihost = unit.KUMIHOST;
            _starttime = unit.STARTTIME;
            _kyogimei = unit.KYOGIMEI;
            _kyogikana = unit.KYOGIKANA;
            _seibetuno = unit.SEIBETUNO;
            _syumokuno = unit.SYUMOKUNO;
            _syumokumei = unit.SYUMOKUMEI;
            _kirokukubun = unit.KIROKUKUBUN;
            _syumokukubun = unit.SYUMOKUKUBUN;
            _submei = unit.SUBMEI;
            _subkirokukubun = unit.SUBKIROKUKUBUN;
            _subsyumokukubun = unit.SUBSYUMOKUKUBUN;

            // KYOGIFLG and KYOGIFLG2 fill the first- and second-lap flags, which LapStatusString
            // checks in different orders.
            _lapno = lapUnit.LAPNO;
            _lapmei = lapUnit.LAPMEI;
            // The lap row's ID becomes LAPID, which IsIntegrate compares with zero.
            _lapid = lapUnit.ID;
            _lap_kyogiflg = lapUnit.KYOGIFLG;
            _lap_kyogiflg2 = lapUnit.KYOGIFLG2;
            _lap_host = lapUnit.HOST;
            _lap_host2 = lapUnit.HOST2;

            // KINOUFLG and SYUBETUMEI still come from the schedule row, not from the lap row.
            _kinouflg = unit.KINOUFLG;

            _syubetumei = unit.SYUBETUMEI;
        }

        #endregion
    }
}
