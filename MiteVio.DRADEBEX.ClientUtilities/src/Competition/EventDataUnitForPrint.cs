/*
 * Holds the classification numbers of one event, copied once in a constructor from one of three
 * query rows and afterwards read-only, for use by printing code. The SQL_SELf101Unit and
 * SQL_SELf12fUnit constructors both copy event number, event class, record class, mixed flag and
 * mixed detail count. The SQL_SELf12fUnit row also supplies the event and legacy numbers. The
 * SQL_SELb759Unit row supplies no mixed data and takes its event number from a breakdown column.
 * Any field a constructor does not assign keeps the int default 0, so a caller cannot tell an
 * unset optional value from a stored 0.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 印刷で使用する目的のデータを含む競技単位です。
    /// </summary>
    class EventDataUnitForPrint
    {
        /// <summary>
        /// 「競技目番」です。
        /// </summary>
        private int athleticEventCode;

        /// <summary>
        /// 「競技目区分」です。
        /// </summary>
        private int athleticEventUnit;

        /// <summary>
        /// 「記録区分」です。
        /// </summary>
        private int recordingUnit;

        /// <summary>
        /// 「混成フラグ」です。
        /// </summary>
        private int mixedEventFlag;

        /// <summary>
        ///「混成種目数」です。
        /// </summary>
        private int mixedEventDetailCount;

        /// <summary>
        /// 「競技ＮＯ」（オプション）です。
        /// </summary>
        private int eventCode;

        /// <summary>
        /// 「歴代ＮＯ」（オプション）です。
        /// </summary>
        private int legacyCode;

        /// <summary>
        /// 「競技目番」です。
        /// </summary>
        public int AthleticEventCode
        {
            get { return athleticEventCode; }
        }

        /// <summary>
        /// 「競技目区分」です。
        /// </summary>
        public int AthleticEventUnit
        { 
            get { return athleticEventUnit; }
        }

        /// <summary>
        /// 「記録区分」です。
        /// </summary>
        public int RecordingUnit
        {
            get { return recordingUnit; }
        }

        /// <summary>
        /// 「混成種目フラグ」から変換される論理値です。
        /// </summary>
        public bool IsMixedEvent
        {
            // Only the exact value 1 counts as mixed, so 0, 2 or any other flag gives false;
            // instances built from SQL_SELb759Unit never set the flag and always report false.
            get { return mixedEventFlag == 1; }
        }

        /// <summary>
        ///「混成種目数」です。
        /// </summary>
        public int MixedEventDetailCount
        { 
            // Left at 0 for instances built from SQL_SELb759Unit, which carries no mixed data.
            get { return mixedEventDetailCount; } 
        }

        /// <summary>
        /// 「競技ＮＯ」（オプション）です。
        /// </summary>
        public int EventCode
        {
            // Left at 0 for instances built from SQL_SELf101Unit.
            get { return eventCode; }

        }

        /// <summary>
        /// 「歴代ＮＯ」（オプション）です。
        /// </summary>
        public int LegacyCode
        {
            // Only the SQL_SELf12fUnit constructor assigns this; the other two leave it 0.
            get { return legacyCode; }
        }

        /// <summary>
        /// パラメータを指定してインスタンスを生成します。
        /// </summary>
        /// <param name="source">「競技」ドメインのデータです。</param>
        public EventDataUnitForPrint(SQL_SELf101Unit source)
        {
            // Copies the five shared values; eventCode and legacyCode are not assigned and stay 0.
            athleticEventCode = source.SYUMOKUNO;
            athleticEventUnit = source.SYUMOKUKUBUN;
            recordingUnit = source.KIROKUKUBUN;
            mixedEventFlag = source.KONSEIFLG;
            mixedEventDetailCount = source.KONSEISYUMOKUSUU;
        }

        /// <summary>
        /// パラメータを指定してインスタンスを生成します。
        /// </summary>
        /// <param name="source">「記録対象歴代」ドメインのデータです。</param>
        public EventDataUnitForPrint(SQL_SELf12fUnit source)
        {
            // Copies the same five values as the SQL_SELf101Unit constructor, then the two
            // optional numbers.
            athleticEventCode = source.SYUMOKUNO;
            athleticEventUnit = source.SYUMOKUKUBUN;
            recordingUnit = source.KIROKUKUBUN;
            mixedEventFlag = source.KONSEIFLG;
            mixedEventDetailCount = source.KONSEISYUMOKUSUU;
            eventCode = source.KYOGINO;
            legacyCode = source.REKIDAINO;
        }

        /// <summary>
        /// パラメータを指定してインスタンスを生成します。
        /// </summary>
        /// <param name="source">「総合成績混成種目内訳」ドメインのデータです。</param>
        public EventDataUnitForPrint(SQL_SELb759Unit source)
        {
            // The event number is taken from UCHIWAKE_SYUMOKUNO rather than SYUMOKUNO, and the
            // mixed flag and detail count stay 0.
            athleticEventUnit = source.SYUMOKUKUBUN;
            recordingUnit = source.KIROKUKUBUN;
            eventCode = source.KYOGINO;
            athleticEventCode = source.UCHIWAKE_SYUMOKUNO;
        }
    }
}
