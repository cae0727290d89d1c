/*
 * Holds per-report settings for event results and turns raw round, record and rank values into the
 * codes and text the reports print. The constructor caches code values for the first preliminary
 * round, the last-type rounds and the mixed event. SetParam then stores the record and event kind
 * read by the short Write_Kiroku and Sinpan overloads, LeanTitle, and the lane and member counts.
 * SetRoundData fills a per-round table of start lane, lane count and group count that RoundChkLane
 * and RoundKumiCnt query. Ranking runs through JyuniCovStart, then JyuniCov, which encodes absence
 * and OP entries as values near int.MaxValue; RankingCov and JyuniDisplayCov read those values
 * back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.Common
{
    /// <summary>XMLのコヴァートクラスを提供します</summary>
    internal class XmlCovert
    {
        /// <summary>
        /// Record and event kind codes from SetParam; until it runs they stay int.MinValue, and
        /// ChangeKoteiRow, SetEkidenMember and the short overloads use that value as is.
        /// </summary>
        private int CommonKirokuKbn = int.MinValue;
        private int CommonSyumokuKbn = int.MinValue;
        protected MyParse MyParse = null;

        /// <summary>
        /// Created by JyuniCovStart; JyuniCov reads it, so calling JyuniCov first throws a
        /// NullReferenceException.
        /// </summary>
        internal Attendance Attendance = null;

        /// <summary>
        /// Starts as the code of "FirstPreliminary", but SetRoundData overwrites it with each row's
        /// FIRSTROUNDNO.
        /// </summary>
        private int RoundYosenCode;
        private string RoundYosenId;

        /// <summary>
        /// Codes of the rounds treated as the last of an event: Final, TimeRace and TimeRace2,
        /// filled once in the constructor.
        /// </summary>
        private List<int> LastRoundCodeList;

        private int AthleticEventsMixedCode;
        private string AthleticEventsMixedId;

        protected const int LaneMaxDefault = 10;

        /// <summary>
        /// Rows per column for lanes: 12 for throwing, high jump and long jump, 10 otherwise; it is
        /// also the fallback lane count for a round.
        /// </summary>
        protected int LaneMax = 10;
        protected const int OrderSu_Defalut = 4;
        /// <summary>
        /// Members per team; stays 4 unless SetEkidenMember replaces it with the lap count.
        /// </summary>
        protected int OrderSu = 4;
        internal void SetEkidenMember( int Lapsu )
        {
            try {
                AthleticEvents AthleticEvents = new AthleticEvents();
                if ( AthleticEvents.GetCode( "LongRelayRace" ) == CommonSyumokuKbn ) {
                    OrderSu = Lapsu;
                }
            } catch ( Exception ex ) {
                throw ex;
            }
        }
        /// <summary>レーン番号を入れる行数を返す</summary>
        internal int KoteiRow
        {
            get { return LaneMax; }
        }
        internal int MemberSu
        {
            get { return OrderSu; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>XML定義から情報を取得しておく。</remarks>
        internal XmlCovert()
        {
            this.MyParse = new MyParse();

            //ラウンドの予選コードのコード値を取得しておく。
            RoundCode RoundCode = new RoundCode();
            this.RoundYosenId = "FirstPreliminary";
            this.RoundYosenCode = RoundCode.GetCode( RoundYosenId );

            //終了ラウンドのリストを取得しておく。
            this.LastRoundCodeList = new List<int>();
            this.LastRoundCodeList.Add( RoundCode.GetCode( "Final" ) );
            this.LastRoundCodeList.Add( RoundCode.GetCode( "TimeRace" ) );
            this.LastRoundCodeList.Add( RoundCode.GetCode( "TimeRace2" ) );

            AthleticEvents AthleticEvents = new AthleticEvents();
            this.AthleticEventsMixedId = "Mixed";
            this.AthleticEventsMixedCode = AthleticEvents.GetCode( this.AthleticEventsMixedId );

        }

        /// <summary>ラウンドデータの情報を登録する。</summary>
        /// <param name="RoundTB">取り出してきたデータテーブル。</param>
        internal void SetRoundData( DataTable RoundTB )
        {
            try {

                // Recomputes LaneMax from the event kind stored by SetParam before reading rows,
                // because a row without a lane count falls back to LaneMax.
                this.ChangeKoteiRow( this.CommonSyumokuKbn );

                // A new table on each call, so rounds from an earlier call are dropped.
                this.RoundDataHash = new Hashtable();
                int KeyRoundNo = 0;
                // One struct is reused for every row; RoundData is a value type, so Hashtable.Add
                // stores a boxed copy and later rows do not change entries already added.
                RoundData RoundData = new RoundData();
                foreach ( DataRow row in RoundTB.Rows ) {

                    KeyRoundNo = MyParse.TO_Int( row["ROUNDNO"] );
                    RoundData.StartLane = MyParse.TO_Int( row["KAISILANE"] );

                    // A start lane of zero or less takes the default from
                    // PrivateProFile.Start_LANE.
                    if ( RoundData.StartLane <= 0 ) {
                        RoundData.StartLane = MyParse.TO_Int( PrivateProFile.Start_LANE );
                    }

                    RoundData.LaneSu = MyParse.TO_Int( row["LANESUU"] );

                    if ( RoundData.LaneSu <= 0 ) {
                        RoundData.LaneSu = LaneMax;
                    }

                    RoundData.FstRound = MyParse.TO_Int( row["FIRSTROUNDNO"] );

                    // Without a KUMISUU column, or with a negative value, the group count becomes
                    // int.MaxValue, which RoundKumiCnt reads as more than one group.
                    if ( RoundTB.Columns.Contains("KUMISUU") ) {
                        RoundData.KumiSu = MyParse.TO_Int( row["KUMISUU"] );
                        if ( RoundData.KumiSu < 0 ) {
                            RoundData.KumiSu = int.MaxValue;
                        }
                    } else {
                        RoundData.KumiSu = int.MaxValue;
                    }
                    // Hashtable.Add throws ArgumentException when two rows share a ROUNDNO, and
                    // the catch rethrows it.
                    this.RoundDataHash.Add( KeyRoundNo, RoundData );

                    // Overwritten on every row, so RoundCodeByFirstYosen and BeforeKirokuTitle see
                    // the FIRSTROUNDNO of the table's last row; an empty table keeps the
                    // constructor's value.
                    this.RoundYosenCode = MyParse.TO_Int( row["FIRSTROUNDNO"] );

                }

                 

            } catch ( Exception ex ) {
                throw ex;
            }
        }
        private Hashtable RoundDataHash = null;
        /// <summary>
        /// Lane and group settings of one round, stored in RoundDataHash under its ROUNDNO.
        /// </summary>
        private struct RoundData
        {
            internal int StartLane;
            internal int LaneSu;
            internal int FstRound;
            internal int KumiSu;
        }

        /// <summary>
        /// 行列の種目区分によって１列に対する行数を変える
        /// </summary>
        /// <param name="SyumokuKbn">種目区分のコード値。</param>
        protected void ChangeKoteiRow( int SyumokuKbn )
        {
            try {
                // Any kind other than the three field kinds resets LaneMax to LaneMaxDefault, so a
                // later call can undo an earlier 12.
                AthleticEvents AthleticEvents = new AthleticEvents();

                if ( AthleticEvents.GetCode( "Throwing" ) == SyumokuKbn ) {
                    this.LaneMax = 12;
                } else if ( AthleticEvents.GetCode( "JumpOfHeight" ) == SyumokuKbn ) {
                    this.LaneMax = 12;
                } else if ( AthleticEvents.GetCode( "JumpOfLength" ) == SyumokuKbn ) {
                    this.LaneMax = 12;
                } else {
                    this.LaneMax = LaneMaxDefault;
                }

            } catch ( Exception ex ) {
                throw ex;
            }
        }


        /// <summary>ラウンド区分から該当する実施レーンの情報を返す</summary>
        /// <param name="RoundNo">ラウンドのコード値</param>
        /// <param name="StartLane">開始レーン</param>
        /// <param name="LaneSu">レーン数</param>
        /// <returns>検索ができたらtrueを返します。</returns>
        internal bool RoundChkLane( int RoundNo, out int StartLane, out int LaneSu )
        {
            try {
                // The out values get 1 and LaneMax before any check, so a caller receiving false
                // still holds usable defaults; e.g. with no SetRoundData call on a track event it
                // returns false, StartLane 1, LaneSu 10.
                StartLane = 1;
                LaneSu = LaneMax;

                if ( this.RoundDataHash == null ) {
                    return false;
                }

                // Keys are boxed ints and Hashtable compares them by value, so the int RoundNo
                // finds the entry added from ROUNDNO.
                if ( !this.RoundDataHash.Contains( RoundNo ) ) {
                    return false;
                }

                RoundData hashData = (RoundData)this.RoundDataHash[RoundNo];

                StartLane = hashData.StartLane;
                LaneSu    = hashData.LaneSu;

                return true;
            } catch ( Exception ex ) {
                throw ex;
            }
        }
        internal bool RoundKumiCnt( int RoundNo )
        {
            // Returns false only for the final round when its stored group count is 1 or less; any
            // other round, a missing table or an unknown round gives true. Example: a final with
            // KUMISUU 1 gives false, and one read without that column holds int.MaxValue and gives
            // true.
            try {
                RoundCode RoundCode = new RoundCode();
                if ( RoundCode.GetCode( "Final" ) != RoundNo ) {
                    return true;
                }
                if ( this.RoundDataHash == null ) {
                    return true;
                }

                if ( !this.RoundDataHash.Contains( RoundNo ) ) {
                    return true;
                }

                RoundData hashData = (RoundData)this.RoundDataHash[RoundNo];

                if ( 1 < hashData.KumiSu ) {
                    return true;
                }

                return false;

            } catch ( Exception ex ) {
                throw ex;
            }
        }
        /// <summary>
        /// 混成競技のコード値を取得します。
        /// </summary>
        internal int AthleticEventsByMixedCode
        {
            get { return this.AthleticEventsMixedCode; }
        }

        /// <summary>
        /// ラウンド区分のコード値がの資格予選を判別する場合に使用します。
        /// </summary>
        internal int RoundCodeByFirstYosen
        {
            // Reflects the latest SetRoundData call, not just the constructor's lookup.
            get { return RoundYosenCode; }
        }
        internal void SetParam( int KirokuKbn, int SyumokuKbn )
        {
            // Call before SetRoundData and SetEkidenMember, which read these values.
            this.CommonKirokuKbn = KirokuKbn;
            this.CommonSyumokuKbn = SyumokuKbn;

        }

        /// <summary>
        /// 記録を編集して書き出す場合はこちらのメソッドを使ってください。
        /// </summary>
        internal string Write_Kiroku( decimal Kiroku, int KirokuFlg )
        {
            try {
                return this.Write_Kiroku( this.CommonKirokuKbn, this.CommonSyumokuKbn, Kiroku, KirokuFlg );
            } catch ( Exception ex ) {
                throw ex;
            }
        }
        /// <summary>
        /// 記録を編集して書き出す場合はこちらのメソッドを使ってください。
        /// （記録改１～３）
        /// </summary>
        internal string Write_Kiroku( decimal Kiroku )
        {
            try {
                // Same as the two-argument overload, with KIROKU_FLG.KIROKU1 as the flag.
                return this.Write_Kiroku( this.CommonKirokuKbn, this.CommonSyumokuKbn, Kiroku, (int)MiteVio.DRADEBEX.UtilityEfml.Defined.KIROKU_FLG.KIROKU1 );
            } catch ( Exception ex ) {
                throw ex;
            }
        }

        /// <summary>
        /// 記録を編集して書き出す場合はこちらのメソッドを使ってください
        /// </summary>
        /// <param name="KirokuKbn">記録区分のコード値</param>
        /// <param name="SyumokuKbn">種目区分のコード値</param>
        /// <param name="Kiroku">記録</param>
        /// <returns>表示できる記録（文字）</returns>
        internal string Write_Kiroku( int KirokuKbn, int SyumokuKbn, decimal Kiroku, int KirokuFlg )
        {
            try {
                RecordingUnits RecordingUnits = new RecordingUnits();
                // Formatting is done by RecordingUnits.ConvertDisplay; this class only supplies
                // the codes.
                return RecordingUnits.ConvertDisplay( KirokuKbn, Kiroku, SyumokuKbn,KirokuFlg );
            } catch ( Exception ex ) {
                throw ex;
            }
        }

        /// <summary>
        /// 記録一覧の１～１０レーンの列名を取得します。
        /// </summary>
        /// <returns>現在の情報により制御する。</returns>
        internal string LeanTitle()
        {
            try {
                AthleticEvents AthleticEvents = new AthleticEvents();

                string LaneTitle = string.Empty;
                // The header follows the lane-title kind of the stored event; any kind that
                // assigns no text returns string.Empty.
                switch ( AthleticEvents.GetLaneTitle( this.CommonSyumokuKbn ) ) {
                    case AthleticEvents.LaneTitle.LANE:
                        LaneTitle = "ﾚｰﾝ";
                        break;

                    case AthleticEvents.LaneTitle.ORD:
                        LaneTitle = "ORD";
                        break;

                    case AthleticEvents.LaneTitle.SIGIJUN:
                        LaneTitle = "試順";
                        break;

                    case AthleticEvents.LaneTitle.Mixed:

                        Exception ew = new System.Exception( "ﾚｰﾝのタイトルを判別する種目区分に混成競技が指定されました。\n混成競技の場合は各種目の種目区分を使って指定してください。" );
                        ew.Source = "MiteVio.DRADEBEX.UtilityEfml.Common.XmlCovert.LeanTitle()";

                        break;

                }


                return LaneTitle;

            } catch ( Exception ex ) {
                throw ex;
            }

        }

        /// <summary>
        /// 審判名のテーブルの名称とテーブル名を取得する
        /// テーブル名で戻った場合は、テーブル名の選択をしてください
        /// テーブル文字列で戻った場合は、そのまま表示してください。
        /// (初回で固定で使うとき用）
        /// </summary>
        internal string Sinpan( DataRow TaikaiDataRow )
        {
            try {
                return this.Sinpan( this.CommonSyumokuKbn, TaikaiDataRow );
            } catch ( Exception ex ) {
                throw ex;
            }

        }


        /// <summary>
        ///レコムでの審判名のテーブルの名称とテーブル名を取得する
        ///テーブル名で戻った場合は、テーブル名の選択をしてください
        ///テーブル文字列で戻った場合は、そのまま表示してください。
        /// </summary>
        /// <param name="TaikaiDataRow">対会名のデータテーブル</param>
        /// <returns></returns>
        internal string Sinpan( int SyumokuKbn, DataRow TaikaiDataRow )
        {
            // Picks the judge column of the meeting row that matches the event's judge category
            // and returns it as text; a category with no case returns string.Empty. With no try
            // block, an error such as a missing column passes straight to the caller.
            AthleticEvents AthleticEvents = new AthleticEvents();

            string Text = string.Empty;

            switch ( AthleticEvents.GetSinpan( SyumokuKbn ) ) {
                case AthleticEvents.Sinpan.TRACK:
                    Text = this.MyParse.TO_Char( TaikaiDataRow["SINPAN_TRACK"] );
                    break;

                case AthleticEvents.Sinpan.JUMP:
                    Text = this.MyParse.TO_Char( TaikaiDataRow["SINPAN_JUMP"] );
                    break;

                case AthleticEvents.Sinpan.THROW:
                    Text = this.MyParse.TO_Char( TaikaiDataRow["SINPAN_THROW"] );
                    break;

                case AthleticEvents.Sinpan.KONSEI:
                    Text = this.MyParse.TO_Char( TaikaiDataRow["SINPAN_KONSEI"] );
                    break;

                case AthleticEvents.Sinpan.KYOSO:
                    Text = this.MyParse.TO_Char( TaikaiDataRow["SINPAN_KYOSO"] );
                    break;

                case AthleticEvents.Sinpan.KYOHO:
                    Text = this.MyParse.TO_Char( TaikaiDataRow["SINPAN_KYOHO"] );
                    break;
            }

            return Text;
        }

        /// <summary>
        /// 以前記録の列名を取得する。
        /// </summary>
        internal string BeforeKirokuTitle( int RoundNo )
        {
            try {

                // Matching the first-round code labels the earlier record as the qualifying mark;
                // since SetRoundData changes RoundYosenCode, the result depends on the table it
                // last read.
                if ( RoundNo == this.RoundYosenCode ) {
                    return "資格記録";
                } else {
                    return "前記録";
                }


            } catch ( Exception ex ) {
                throw ex;
            }
        }

        /// <summary>
        /// ラウンド区分が終了しているラウンドかを検証する。
        /// </summary>
        /// <param name="RoundNo">コード値</param>
        /// <returns>終了しているラウンドならtrueを返す</returns>
        internal bool LastRoundCheck( int RoundNo )
        {
            try {

                // Membership test against the three codes cached by the constructor.
                if ( this.LastRoundCodeList.Contains( RoundNo ) ) {
                    return true;
                } else {
                    return false;
                }

            } catch ( Exception ex ) {
                throw ex;
            }
        }

        /// <summary>
        /// 順位の変換作業を開始する場合はこちらを使用してください。
        /// </summary>
        internal void JyuniCovStart()
        {
            try {
                this.Attendance = new Attendance();
            } catch ( Exception ex ) {
                throw ex;
            }
        }
        /// <summary>
        /// 記録を返してもいいランキングの変換をします。
        /// </summary>
        internal int RankingCov( int Rank, int Jyuni )
        {
            try {
                // The four marker values from JyuniCov pass through unchanged so absence and OP
                // survive; any other Jyuni is replaced by Rank.
                switch ( Jyuni ) {
                    case int.MaxValue - 3:
                    case int.MaxValue - 2:
                    case int.MaxValue - 1:
                    case int.MaxValue:
                        return Jyuni;

                    default:
                        return Rank;
                }

            } catch ( Exception ex ) {
                throw ex;
            }
        }
        /// <summary>
        /// 順位の文字列を変換して指示に従います。
        /// ※指示内容は実装部分に記述があります。
        /// </summary>
        /// <param name="Jyuni">順位</param>
        /// <param name="OpFLG">OP出場順を反映して置くかを制御するフラグ</param>
        /// <param name="Syukketu">出欠情報</param>
        /// <param name="Kiroku">記録データ</param>
        /// <returns>変換後のインタジャー型の値</returns>
        internal int JyuniCov( int Jyuni, int OpFLG, int Syukketu, decimal Kiroku )
        {

            try {

                // Checked before OpFLG, so an absent OP entry also gets int.MaxValue. The markers
                // sit at the top of the int range: int.MaxValue for absence, int.MaxValue - 1 for
                // OP with record 0 or -1, int.MaxValue - 3 for OP with a record, int.MaxValue - 2
                // for a regular entry with record 0 or -1. Example: OpFLG 0, Kiroku 12.34, Jyuni 5
                // returns 5.
                if ( this.Attendance.GetCode( "Absence" ) == Syukketu ) {
                    return int.MaxValue;
                }

                if ( OpFLG == 1 ) {
                    if ( Kiroku == 0 ||
                        Kiroku == -1 ) {
                        return int.MaxValue - 1;
                    } else {
                        return int.MaxValue - 3;
                    }
                } else {

                    if ( Kiroku == 0 ||
                         Kiroku == -1 ) {

                        return int.MaxValue - 2;
                    }

                    return Jyuni;
                }
            } catch ( Exception ex ) {
                throw ex;
            }
        }

        /// <summary>
        /// 順位の文字列を変換して指示に従います。
        /// </summary>
        /// <param name="Jyuni">順位</param>
        /// <param name="JyuniFLG">名前を印字できるか</param>
        /// <returns>変換後の文字列</returns>
        internal string JyuniDisplayCov( int Jyuni, out bool JyuniFLG )
        {
            try {
                JyuniFLG = true;

                // Reads back JyuniCov's markers: int.MinValue and int.MaxValue - 2 print blank,
                // both OP markers print "OP", and int.MaxValue prints blank and sets JyuniFLG
                // false so the name is left out; any other value prints as its number, e.g. 3
                // gives "3".
                switch ( Jyuni ) {
                    case int.MinValue:
                        return string.Empty;

                    case int.MaxValue - 3:
                    case int.MaxValue - 1:
                        return "OP";

                    case int.MaxValue - 2:
                        return string.Empty;

                    case int.MaxValue:
                        JyuniFLG = false;
                        return string.Empty;

                    default:
                        return this.MyParse.TO_Char( Jyuni );
                }

            } catch ( Exception ex ) {
                throw ex;
            }
        }

        /// <summary>
        /// 記録一覧のソート条件を返すメソッドです。
        /// </summary>
        /// <param name="KirokuKbn">記録区分のコード値です。</param>
        /// <param name="SortFlg">昇順・降順を操作するフラグ</param>
        internal string SortField( int KirokuKbn, int SortFlg )
        {
            try {

                RecordingUnits RecordingUnits = new RecordingUnits();

                string SortString = string.Empty;
                // RETU sorts by lane only; JYUNJI sorts by rank, then by KIROKU in the direction
                // RecordingUnits.SortOrder gives for the record kind, then by lane; any other flag
                // returns string.Empty.
                switch ( SortFlg ) {
                    case (int)Defined.SORT_KIND.RETU:
                        SortString = "LANE";
                        break;

                    case (int)Defined.SORT_KIND.JYUNJI:
                        SortString = "JYUNI," +
                                     RecordingUnits.SortOrder( KirokuKbn, "KIROKU" ) + "," +
                                     "LANE";
                        break;

                    default:
                        SortString = string.Empty;
                        break;
                }

                return SortString;

            } catch ( Exception ex ) {
                throw ex;
            }
        }



        /// <summary>
        /// ラウンドのタイトルの情報を取得する
        /// </summary>
        /// <param name="RoundMei">ラウンド名のタイトル</param>
        /// <param name="KumiSu">組数</param>
        /// <param name="Tyakudori">着取り数（１着×指定着数）の指定着数部分</param>
        /// <param name="Plus">拾数）の拾数部分</param>
        /// <param name="TuukaKirokuText">通過記録</param>
        internal string RoundTitle( string RoundMei, int KumiSu, int Tyakudori, int Plus, string TuukaKirokuText, int SyumokuKbn,int RoundNo )
        {

            try {

                // Builds name, group count, qualifying rule and passing record, treating
                // int.MinValue counts as 0. Example: "予選", KumiSu 3, Tyakudori 2, Plus 2,
                // TuukaKirokuText "11.00" gives "予選 3組2着＋2 通過記録11.00".
                if ( string.IsNullOrEmpty( RoundMei ) ) {
                    RoundMei = string.Empty;
                }

                if ( KumiSu == int.MinValue )       { KumiSu = 0; }
                if ( Tyakudori == int.MinValue )    { Tyakudori = 0; }
                if ( Plus == int.MinValue )         { Plus = 0; }

                // Rounds in LastRoundCodeList get the bare name.
                if ( LastRoundCheck( RoundNo ) ) {
                    return RoundMei;
                }

                // Added before any clause, so a round with nothing more to add ends in a trailing
                // space.
                RoundMei = RoundMei + " ";

                if ( 1 < KumiSu ) {
                    RoundMei = RoundMei + KumiSu.ToString() + "組";
                }

                // Without an event kind the heading stops after the group count, with no
                // qualifying rule or passing record.
                if ( SyumokuKbn == int.MinValue ) {
                    return RoundMei;
                }

                AthleticEvents AthleticEvents = new AthleticEvents();


                string athletKey = AthleticEvents.GetId( SyumokuKbn );

                if ( !LastRoundCheck( RoundNo ) ) {
                    // Printed only when groups times places plus extra places is positive; e.g.
                    // KumiSu 0 and Plus 0 print nothing even when Tyakudori is 2.
                    if ( 0 < ( KumiSu * Tyakudori ) + Plus ) {
                        RoundMei = RoundMei + Tyakudori.ToString() + "着＋" + Plus.ToString();
                    }

                    if ( !string.IsNullOrEmpty( TuukaKirokuText ) ) {
                        RoundMei = RoundMei + " 通過記録" + TuukaKirokuText;
                    }
                }
                return RoundMei;


            } catch ( Exception ex ) {
                throw ex;
            }
        }

        /// <summary>
        /// ゲーム終了、ＮＭ付け終了どちらかの条件に当てはまるか検証を行う
        /// </summary>
        /// <param name="TB">検査する実データテーブル</param>
        /// <param name="RoundNo">ラウンド区分のコード値</param>
        /// <param name="SyumokuKbn">種目区分のコード値</param>
        /// <returns>あてはまったらtrue</returns>
        internal bool NMChk( DataTable TB, int RoundNo, int SyumokuKbn )
        {
            // Decides from the attempt rows in TB whether the NM mark applies. It returns false
            // for an empty table, for a single row whose KIROKU is -1, and when the first row's
            // KIROKU is positive. It then walks attempts in SIGINO order, returning true at once
            // on an attempt of -3 and counting negative attempts as failures.
            try {
                DataRow Row = null;

                EventState EventState = new EventState();

                AthleticEvents AthleticEvents = new AthleticEvents();

                int stateKey = EventState.GetCode( "Completed" );

                if ( TB.Rows.Count <= 0 ) {
                    return false;
                }

                // The first row in table order, not SIGINO order, supplies KIROKU and TOP8.
                Row = TB.Rows[0];

                if ( TB.Rows.Count == 1 &&
                    MyParse.TO_Decimal( Row["KIROKU"] ) == -1 ) {
                    return false;
                } else if ( 0 < MyParse.TO_Decimal( Row["KIROKU"] ) ) {
                    return false;
                }

                int JudgeFalseCnt;
                if (string.IsNullOrEmpty(MyParse.TO_Char(Row["TOP8"]))) {
                    JudgeFalseCnt = 3;
                } else {
                    JudgeFalseCnt = 6;
                }

                // The failure count that sets the mark after the third attempt is 6 for a last
                // round of a non-mixed event and 3 otherwise; this is the value used below.
                if ( LastRoundCheck( RoundNo ) ) {
                    if ( SyumokuKbn == AthleticEvents.GetCode( "Mixed" ) ) {
                        JudgeFalseCnt = 3;
                    } else {
                        JudgeFalseCnt = 6;
                    }
                } else {
                    JudgeFalseCnt = 3;
                }

                bool NMAttachment = false;

                DataView dataView = new DataView( TB );
                dataView.Sort = "SIGINO";

                decimal sigikiroku;

                int JudgeFalse = 0;
                int LoopCnt = 1;

                foreach ( DataRowView tempRow in dataView) {
                    sigikiroku = MyParse.TO_Decimal( tempRow["SIGIKIROKU"] );

                    if ( sigikiroku == -3 ) {
                        return true;
                    }

                    if ( sigikiroku < 0 ) {
                        JudgeFalse++;
                    }

                    // Three failures in the first three attempts set the mark.
                    if ( LoopCnt == 3 && JudgeFalse == 3 ) {
                        NMAttachment = true;
                    }

                    // From the fourth attempt on, any non-zero attempt clears the mark, and the
                    // mark is set again when failures reach exactly JudgeFalseCnt. Example, last
                    // round of a jump: -1, -1, -1 set it, a fourth attempt of 6.50 clears it, and
                    // it stays cleared unless the failures later total 6.
                    if ( 3 < LoopCnt ) {
                        if ( sigikiroku != 0 ) {
                            NMAttachment = false;
                        }

                        if ( JudgeFalse == JudgeFalseCnt ) {
                            NMAttachment = true;
                        }
                    }


                    LoopCnt++;
                }

                if ( NMAttachment ) {
                    return true;
                } else {
                    return false;
                }

            } catch ( Exception ex ) {
                throw ex;
            }
        }
    }
}
