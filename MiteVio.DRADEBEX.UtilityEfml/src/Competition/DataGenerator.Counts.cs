/*
 * Helper routines for the DataGenerator partial class. They look up an event's classification code
 * by name in the women's and men's event master lists, and work out the next location number and
 * print number. They convert a participation record string into a decimal record through
 * RecordAdapterForPrint. They also derive the heat count, the largest heat size, the total head
 * count and the lane count from the heat and round rows held in m_KumiInfInExcel and
 * m_RoundInfInExcel, matched on event number, SUBNO and round number. ContextDataForPrint is a
 * small holder whose print settings are fixed by its constructor and exposed only through
 * read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using CodeCategoryForPrint = MiteVio.DRADEBEX.ClientUtilities.CSV.CodeCategory;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 入力チェック処理
    /// </summary>
    partial class DataGenerator : DataGenerator_Base
    {
        #region メソッド
        /// <summary>
        /// 種目区分の取得
        /// </summary>
        /// <param name="intSeibetsu"></param>
        /// <param name="strParamKyougiMei"></param>
        /// <returns></returns>
        private Int32 GetShumokuKB(Int32 intSeibetsu, String strParamKyougiMei)
        {
            // -1 is the result when neither master list holds an event whose KYOGIMEI equals the
            // given name exactly; Equals is an ordinal, case-sensitive string comparison.
            Int32 intRet = -1;

            // Only the Female code searches the women's list first; every other value, including
            // Mixed or an unknown code, searches the men's list first. The first list only wins
            // when both lists hold the name.
            if (intSeibetsu.Equals(GenericCodeMap.GroupOf("Sexes")[ "Female" ].Code))
            {
                SQL_SELb759Unit objK
                    = m_KyougiInf_WoMens_BaseDB.Find(delegate(SQL_SELb759Unit n)
                    {
                        return n.KYOGIMEI.Equals(strParamKyougiMei);
                    });

                // Falls back to the men's list, so a women's entry for an event listed only for
                // men still resolves.
                if (objK == null)
                {
                    objK = m_KyougiInf_Mens_BaseDB.Find(delegate(SQL_SELb759Unit n)
                    {
                        return n.KYOGIMEI.Equals(strParamKyougiMei);
                    });
                }

                if (objK != null)
                {
                    intRet = objK.SYUMOKUKUBUN;
                }
            }
            else
            {
                SQL_SELb759Unit objK
                    = m_KyougiInf_Mens_BaseDB.Find(delegate(SQL_SELb759Unit n)
                    {
                        return n.KYOGIMEI.Equals(strParamKyougiMei);
                    });

                // Falls back to the women's list for events that appear only there.
                if (objK == null)
                {
                    objK = m_KyougiInf_WoMens_BaseDB.Find(delegate(SQL_SELb759Unit n)
                    {
                        return n.KYOGIMEI.Equals(strParamKyougiMei);
                    });
                }

                if (objK != null)
                {
                    intRet = objK.SYUMOKUKUBUN;
                }
            }

            return intRet;
        }

        /// <summary>
        /// 所属地番号の取得
        /// </summary>
        /// <returns></returns>
        private Int32 GetNextShozokuchiNo()
        {
            Int32 ret = 0;
            // A copy is sorted so that the shared m_ShozokuchiInf_BaseDB keeps its order; the list
            // must hold at least one row, since indexing [0] on an empty list throws.
            List<Excel_ShozokuchiInf> excelBase = new List<Excel_ShozokuchiInf>(m_ShozokuchiInf_BaseDB);

            // The subtraction comparer orders SHOZOKUCHINO from high to low; for rows numbered 3,
            // 7 and 5 the order becomes 7, 5, 3, so [0] is 7 and the method returns 8.
            excelBase.Sort(delegate(Excel_ShozokuchiInf cmp1, Excel_ShozokuchiInf cmp2) { return cmp2.SHOZOKUCHINO - cmp1.SHOZOKUCHINO; }); // 降順でソート

            ret = excelBase[0].SHOZOKUCHINO; // 当該データベース上の 所属地番号の最大値となる。
            return ret + 1;
        }

        /// <summary>
        /// 所属地印刷用番号の取得
        /// </summary>
        /// <returns></returns>
        private Int32 GetNextShozokuchiPrintNo()
        {
            Int32 ret = 0;
            List<Excel_ShozokuchiInf> excelBase = new List<Excel_ShozokuchiInf>(m_ShozokuchiInf_BaseDB);

            excelBase.Sort(delegate(Excel_ShozokuchiInf cmp1, Excel_ShozokuchiInf cmp2) { return cmp2.SHOZOKUCHINO - cmp1.SHOZOKUCHINO; }); // 降順でソート

            // The print number comes from the row with the largest SHOZOKUCHINO, not from the
            // largest print number; rows (no 7, print 2) and (no 5, print 9) give 3.
            ret = excelBase[0].SHOZOKUCHI_PRINTNO; // 当該データベース上の 所属地番号が最大のデータの印刷用番号となる。
            return ret + 1;
        }

        /// <summary>
        /// 「参加記録」のチェックデジット付き整数形式への変換を実施する。
        /// </summary>
        /// <param name="eeiParamTarget"></param>
        /// <param name="isErrorSet"></param>
        /// <returns></returns>
        private Decimal? ToFormatDBKiroku(Excel_EntryInf eeiParamTarget, Boolean isErrorSet)
        {
            // -1 survives only when the inner conversion throws; a null from the inner overload is
            // already turned into 0 there.
            Decimal? ret = new Decimal(-1);

            try
            {
                // The flag picks MixedEventCode as the code category; otherwise EventCode is used,
                // with the same record, sex code and event number.
                if (eeiParamTarget.IS_SANKA_KYOUGI_KONSEIKYOUGI_KO)
                {
                    ret = ToFormatDBKiroku(eeiParamTarget.SANKAKYOUGI_KIROKU_BASE, eeiParamTarget.SEIBETSUKB, eeiParamTarget.SANKA_KYOUGINO, CodeCategoryForPrint.MixedEventCode);
                }
                else
                {
                    ret = ToFormatDBKiroku(eeiParamTarget.SANKAKYOUGI_KIROKU_BASE, eeiParamTarget.SEIBETSUKB, eeiParamTarget.SANKA_KYOUGINO, CodeCategoryForPrint.EventCode);

                }
            }
            catch (Exception ex)
            {
                // With isErrorSet false the exception is dropped silently and the caller simply
                // receives -1; with it true the message is appended and the entry is marked as
                // having an error.
                if (isErrorSet)
                {
                    eeiParamTarget.ERROR_MESSAGE.AppendLine(ex.Message);
                    eeiParamTarget.ERROR_KYOUGISHA_VAILDITY = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 「参加記録」のチェックデジット付き整数形式への変換を実施する。
        /// </summary>
        /// <param name="strKiroku"></param>
        /// <param name="intParamSeibetsuKB"></param>
        /// <param name="intParamKyougiNo"></param>
        /// <param name="cfpTargetCode"></param>
        /// <returns></returns>
        private Decimal? ToFormatDBKiroku(String strKiroku, Int32 intParamSeibetsuKB, Int32 intParamKyougiNo, CodeCategoryForPrint cfpTargetCode)
        {
            Decimal? ret;
            // The result stays null, and so ends as 0, for an unrecognised sex code, a negative
            // event number or a null from ConvertToDecimal.
            ret = null;

            // 「混成」時にも対応させる。
            if (intParamSeibetsuKB.Equals(GenericCodeMap.GroupOf("Sexes")[ "Male" ].Code)
                || intParamSeibetsuKB.Equals(GenericCodeMap.GroupOf("Sexes")[ "Female" ].Code)
                || intParamSeibetsuKB.Equals(GenericCodeMap.GroupOf("Sexes")[ "Mixed" ].Code)
            )
            {
                // Event number 0 is accepted; only negative numbers skip the conversion.
                if (intParamKyougiNo >= 0)
                {
                    // ReloadMasterData must run before ConvertToDecimal so the converter reads the
                    // right master list: the women's list for Female, the men's list for both Male
                    // and Mixed.
                    if (intParamSeibetsuKB.Equals(GenericCodeMap.GroupOf("Sexes")[ "Female" ].Code))
                    {
                        RecordAdapterForPrint.ReloadMasterData(this.m_KyougiInf_WoMens_BaseDB.ToArray());
                    }
                    else
                    {
                        RecordAdapterForPrint.ReloadMasterData(this.m_KyougiInf_Mens_BaseDB.ToArray());
                    }

                    ret = RecordAdapterForPrint.ConvertToDecimal(strKiroku, cfpTargetCode, intParamKyougiNo);
                }
            }

            // Callers therefore never see null from this overload, only a converted value or 0.
            if (!ret.HasValue)
            {
                ret = new Decimal(0);
            }

            return ret;
        }

        /// <summary>
        /// 競技者エントリフォーマットにて、在籍組数の取得を実施する。
        /// </summary>
        /// <param name="intParamKyougiNo"></param>
        /// <param name="intParamSUBNo"></param>
        /// <param name="intParamRoundNo"></param>
        /// <returns></returns>
        private Int32 GetKumiSu(Int32 intParamKyougiNo, Int32 intParamSUBNo, Int32 intParamRoundNo)
        {
            Int32 ret = 0;
            // FindAll returns an empty list rather than null when nothing matches, so a round with
            // no heat rows yields 0.
            List<Excel_KumiInf> retCollection = m_KumiInfInExcel.FindAll(delegate(Excel_KumiInf n)
            {
                if (n.KYOGINO.Equals(intParamKyougiNo) && n.SUBNO.Equals(intParamSUBNo) && n.ROUNDNO.Equals(intParamRoundNo))
                {
                    return true;
                }

                return false;
            });

            if (retCollection != null)
            {
                ret = retCollection.Count;
            }

            return ret;
        }

        /// <summary>
        /// 競技者エントリフォーマットにおいて、組内名数(最大値)を取得する。
        /// </summary>
        /// <param name="intParamKyougiNo"></param>
        /// <param name="intParamSUBNo"></param>
        /// <param name="intParamRoundNo"></param>
        /// <returns></returns>
        private Int32 GetKuminaiNizu_Max(Int32 intParamKyougiNo, Int32 intParamSUBNo, Int32 intParamRoundNo)
        {
            Int32 ret = 0;

            // 競技者エントリフォーマットに記載されている組情報(組情報DB上に記載されているものではないので、区別が必要)を取得する。
            List<Excel_KumiInf> baseDB = new List<Excel_KumiInf>(m_KumiInfInExcel);

            if (baseDB != null)
            {
                List<Excel_KumiInf> retCollection = baseDB.FindAll(delegate(Excel_KumiInf n)
                {
                    if (n.KYOGINO.Equals(intParamKyougiNo) && n.SUBNO.Equals(intParamSUBNo) && n.ROUNDNO.Equals(intParamRoundNo))
                    {
                        return true;
                    }

                    return false;
                });

                if (retCollection != null && retCollection.Count > 0)
                {
                    // Descending by head count, so [0] holds the largest heat; heats of 6, 8 and 7
                    // give 8, and no matching heat leaves 0.
                    retCollection.Sort(delegate(Excel_KumiInf cmp1, Excel_KumiInf cmp2) { return cmp2.KUMINAININZUU - cmp1.KUMINAININZUU; }); // 降順でソート
                    ret = retCollection[ 0 ].KUMINAININZUU;
                }
            }

            return ret;
        }

        /// <summary>
        /// 最大名数の取得を行い、組内名数×組数の値を返却する。
        /// </summary>
        /// <param name="intParamKyougiNo"></param>
        /// <param name="intParamSUBNo"></param>
        /// <param name="intParamRoundNo"></param>
        /// <returns></returns>
        private Int32 GetTotalKuminaiNizu(Int32 intParamKyougiNo, Int32 intParamSUBNo, Int32 intParamRoundNo)
        {
            Int32 ret = 0;

            // The head counts of every matching heat are added together; heats of 6, 8 and 7 give
            // 21, and no match gives 0.
            List<Excel_KumiInf> retCollection = m_KumiInfInExcel.FindAll(delegate(Excel_KumiInf n)
            {
                if (n.KYOGINO.Equals(intParamKyougiNo) && n.SUBNO.Equals(intParamSUBNo) && n.ROUNDNO.Equals(intParamRoundNo))
                {
                    return true;
                }

                return false;
            });

            if (retCollection != null && retCollection.Count > 0)
            {
                foreach (Excel_KumiInf eki in retCollection)
                {
                    ret = ret + eki.KUMINAININZUU;
                }
            }

            return ret;
        }

        /// <summary>
        /// 内部処理用レーン数の取得を実施する。
        /// </summary>
        /// <param name="intParamKyougiNo"></param>
        /// <param name="intParamSUBNo"></param>
        /// <param name="intParamRoundNo"></param>
        /// <returns></returns>
        private Int32 GetLaneSu(Int32 intParamKyougiNo, Int32 intParamSUBNo, Int32 intParamRoundNo)
        {
            Int32 ret = 0;
            // Copied for the same reason as in GetKuminaiNizu_Max: the sort below must not touch
            // the shared list.
            List<Excel_KumiInf> baseDB = new List<Excel_KumiInf>(m_KumiInfInExcel);

            if (baseDB != null)
            {
                // 競技者エントリフォーマットに記載されている組情報から、該当するラウンドの組情報全体を抽出する。
                List<Excel_KumiInf> retCollection = baseDB.FindAll(delegate(Excel_KumiInf n)
                {
                    if (n.KYOGINO.Equals(intParamKyougiNo) && n.SUBNO.Equals(intParamSUBNo) && n.ROUNDNO.Equals(intParamRoundNo))
                    {
                        return true;
                    }

                    return false;
                });

                if (retCollection != null && retCollection.Count > 0)
                {
                    // 競技者エントリフォーマットに記載されている組情報から、レーン数を算出する。
                    retCollection.Sort(delegate(Excel_KumiInf cmp1, Excel_KumiInf cmp2) { return cmp2.KUMINAININZUU - cmp1.KUMINAININZUU; }); // 降順でソート
                    ret = retCollection[ 0 ].KUMINAININZUU;

                    // The fixed lane count is looked up from that top row's classification and sub
                    // number, so mixed classifications within one round are decided by the largest
                    // heat alone.
                    Int32 intFixedLaneSu = GetLaneSu_Fixed(retCollection[ 0 ].SHUMOKUKB, retCollection[ 0 ].SUBNO);

                    // Short track and relay classifications always use the fixed lane count,
                    // whatever the heat sizes.
                    if (IsShhumokuKB_Track_Short(retCollection[ 0 ].SHUMOKUKB, retCollection[ 0 ].SUBNO)
                        || IsShhumokuKB_Track_Relay(retCollection[ 0 ].SHUMOKUKB))
                    {
                        ret = intFixedLaneSu; // 固定値を設定する。
                    }
                    else if (IsShhumokuKB_Track_MiddleLong(retCollection[ 0 ].SHUMOKUKB, retCollection[ 0 ].SUBNO))
                    {
                        // For middle and long distance the larger of head count and fixed count
                        // wins; largest heat 12 with fixed 8 gives 12, largest heat 6 with fixed 8
                        // gives 8.
                        if (ret < intFixedLaneSu)
                        {
                            ret = intFixedLaneSu;
                        }
                    }
                    else
                    {
                        // Any classification outside the track checks above yields 0 lanes.
                        ret = 0;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// ラウンド情報(Excel上)から内部処理用レーン数の取得を実施する
        /// </summary>
        /// <param name="intParamKyougiNo"></param>
        /// <param name="intParamSUBNo"></param>
        /// <param name="intParamRoundNo"></param>
        /// <returns></returns>
        private Int32 GetRoundLaneSu(Int32 intParamKyougiNo, Int32 intParamSUBNo, Int32 intParamRoundNo)
        {
            Int32 ret = 0;

            // Find returns the first round row matching the triple, so with duplicate rows only
            // the first LANESUU is used; no match returns 0.
            Excel_RoundInf reinf = m_RoundInfInExcel.Find(delegate(Excel_RoundInf n)
            {
                if (n.KYOGINO.Equals(intParamKyougiNo) && n.SUBNO.Equals(intParamSUBNo) && n.ROUNDNO.Equals(intParamRoundNo))
                {
                    return true;
                }

                return false;
            });

            if (reinf != null)
            {
                ret = reinf.LANESUU;
            }

            return ret;
        }

        /// <summary>
        /// エラーメッセージの取得を行う。
        /// </summary>
        /// <param name="intParamCompSource"></param>
        /// <param name="intParamCompBase"></param>
        /// <param name="strTargetColumn"></param>
        /// <param name="strParamSupplyInf"></param>
        /// <param name="eeiParamData"></param>
        /// <returns></returns>
        private String GetErrorMessage_Len(Int32 intParamCompSource, Int32 intParamCompBase, String strTargetColumn, String strParamSupplyInf, Excel_EntryInf eeiParamData)
        {
            string strRet = string.Empty;
            // The message is built only when the source length exceeds the limit; equal or shorter
            // values return an empty string, so callers can test for emptiness. For example, 12
            // against 10 produces a message, while 10 against 10 does not.
            if (intParamCompSource > intParamCompBase)
            {
                // The format arguments run in this order: column name, supplied text, row SEQ,
                // NUMBER, competitor name, event name and affiliation, so the placeholders of
                // CS_MSG_ERROR_INPUT_VALUE_LENGH must follow the same order.
                strRet = string.Format(CS_MSG_ERROR_INPUT_VALUE_LENGH, strTargetColumn, strParamSupplyInf, eeiParamData.SEQ.ToString(), eeiParamData.NUMBER, eeiParamData.KYOUGISHAMEI,
                                        eeiParamData.SANKA_KYOUGIMEI, eeiParamData.SHOZOKUMEI);
            }
            return strRet;
        }

        #endregion
    }


    /// <summary>
    /// 印刷処理に関する情報が格納されているクラスです。
    /// </summary>
    class ContextDataForPrint
    {

        private BaseInfo.prFlgItem m_OutputFlg;
        private BaseInfo.Cyohyo m_CyohyoID;
        private Int32 m_SysCtrlKB;
        private Int32 m_TaikaiNo;
        /// <summary>
        /// Unlike the other fields this one is protected, so a derived class can reach it; the
        /// constructor always starts it as a fresh RecordingUnits instance.
        /// </summary>
        protected RecordingUnits m_RecordingUnits;
        /// <summary>
        /// Holds the array exactly as received by the constructor, so later changes the caller
        /// makes to that array show through StringData.
        /// </summary>
        private String[] m_stringData;

        /// <summary>
        /// 印刷フラグの取得を行います。
        /// </summary>
        public BaseInfo.prFlgItem OutputFlg
        {
            get { return m_OutputFlg; }
        }

        /// <summary>
        /// 帳票IDの取得を行います。
        /// </summary>
        public BaseInfo.Cyohyo CyohyoID
        {
            get { return m_CyohyoID; }
        }

        /// <summary>
        /// システム制御情報の取得を行います。
        /// </summary>
        public Int32 SystemControlKB
        {
            get { return m_SysCtrlKB; }
        }

        /// <summary>
        /// 大会番号の取得を行います。
        /// </summary>
        public Int32 TaikaiNo
        {
            get { return m_TaikaiNo; }
        }

        /// <summary>
        /// 出力タイプの取得を行います。
        /// </summary>
        public RecordingUnits RecordingUnits
        {
            get { return m_RecordingUnits; }
        }

        /// <summary>
        /// 渡される文字列格納用配列
        /// </summary>
        public String[] StringData
        {
            get { return m_stringData; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ContextDataForPrint(int intParamMode, int intParamTaikaiNo, BaseInfo.prFlgItem pfiParamOutputFlag, BaseInfo.Cyohyo choParamCyohyoID, params string[] aryParamStringData)
        {
            // The mode argument is stored as the system control value returned by SystemControlKB.
            m_SysCtrlKB = intParamMode;
            m_TaikaiNo = intParamTaikaiNo;
            m_OutputFlg = pfiParamOutputFlag;
            m_CyohyoID = choParamCyohyoID;
            // With no trailing string arguments, params supplies an empty array rather than null.
            this.m_stringData = aryParamStringData;
            m_RecordingUnits = new RecordingUnits();
        }
    }
}
