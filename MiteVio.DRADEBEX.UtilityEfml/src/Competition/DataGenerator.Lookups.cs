/*
 * Writes the entry data collected in this class to the database and supplies the check and lookup
 * helpers that prepare it. InsertUpdate has GetDBUpdateData fill the parameter lists, runs the
 * inserts in a fixed order and sums the values the insert calls return. When IS_BANHENTOUROKU is
 * set, it then builds and inserts a second group of rows. The sheet checks read fixed cell ranges
 * through ExcelExClass.GetTargetItems and compare cells with class constants, and the entry checks
 * scan m_EntryInfInExcel for the first element with a raised flag. The name lookups search the
 * men's and women's base lists, trying the list for the given sex first and then the other.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    using CORECLI = MiteVio.DRADEBEX.CoreGadgets.DataAccess;

    /// <summary>データ作成クラスです。</summary>
    partial class DataGenerator : DataGenerator_Base
    {
        #region メソッド

        /// <summary>各テーブルの登録または更新を行います。</summary>
        private int InsertUpdate()
        {
            // Running total of the values returned by every insert call in both stages. The method
            // returns it, so it is the sum of whatever the Execute methods report.
            int intRet = 0;

            #region 登録用パラメタ
            List<CORECLI.QueryEvaluators.SQL_INSf10cParameters> lstDatabase_KyougiSyumoku = new List<CORECLI.QueryEvaluators.SQL_INSf10cParameters>();
            List<CORECLI.QueryEvaluators.SQL_INS020dParameters> lstDatabase_KyougiBetsuSyoriToiYou = new List<CORECLI.QueryEvaluators.SQL_INS020dParameters>();
            List<CORECLI.QueryEvaluators.SQL_INS0205Parameters> lstDatabase_LaneData = new List<CORECLI.QueryEvaluators.SQL_INS0205Parameters>();
            List<CORECLI.QueryEvaluators.SQL_INS030fParameters> lstDatabase_IOrderData = new List<CORECLI.QueryEvaluators.SQL_INS030fParameters>();
            List<CORECLI.QueryEvaluators.SQL_INS0202Parameters> lstDatabase_SeminKiroku = new List<CORECLI.QueryEvaluators.SQL_INS0202Parameters>();
            List<CORECLI.QueryEvaluators.SQL_INS020eParameters> lstDatabase_SankyoHituyouryo = new List<CORECLI.QueryEvaluators.SQL_INS020eParameters>();
            List<CORECLI.QueryEvaluators.SQL_INSf104Parameters> lstDatabase_Shozokuchi = new List<CORECLI.QueryEvaluators.SQL_INSf104Parameters>();
            List<CORECLI.QueryEvaluators.SQL_INSf110Parameters> lstDatabase_KyougiSubInf = new List<CORECLI.QueryEvaluators.SQL_INSf110Parameters>();
            // GetDBUpdateData fills all eight lists through ref parameters. The loops below only
            // read them, so an empty list just skips its insert step.
            GetDBUpdateData(ref lstDatabase_KyougiSyumoku, ref lstDatabase_KyougiBetsuSyoriToiYou, ref lstDatabase_LaneData, ref lstDatabase_IOrderData, ref lstDatabase_SeminKiroku, ref lstDatabase_SankyoHituyouryo, ref lstDatabase_Shozokuchi, ref lstDatabase_KyougiSubInf);
            #endregion

            #region 所属地マスタ登録
            foreach (CORECLI.QueryEvaluators.SQL_INSf104Parameters pam in lstDatabase_Shozokuchi)
            {
                // 選択したシステム(システム情報マスタ＋所属地ID)の所属地情報マスタ内の該当データを取得
                CORECLI.QueryEvaluators.SQL_SEL1128 selRet_Shozokuchi
                    = CORECLI.Display.ExecuteSQL_SEL1128(new CORECLI.QueryEvaluators.SQL_SEL1128Parameters() { SYOZOKUTINO = pam.SYOZOKUTINO });
                // A row goes to ExecuteSQL_INSf104 only when ExecuteSQL_SEL1128 returns no rows
                // for the same SYOZOKUTINO. A value already stored is therefore skipped and adds
                // nothing to intRet, while a new value is inserted once per parameter set.
                if (selRet_Shozokuchi.ResultSet.Tables[0].Rows.Count <= 0)
                {
                    intRet += CORECLI.Core.ExecuteSQL_INSf104(pam);
                }
            }
            #endregion

            #region 参加種目リレー情報登録
            foreach (CORECLI.QueryEvaluators.SQL_INS0202Parameters pam in lstDatabase_SeminKiroku)
            {
                // Unlike the block above, these inserts have no prior existence check. Each
                // parameter set goes straight to the insert, and the same holds for every loop
                // below.
                intRet += CORECLI.CompetitionManagement.ExecuteSQL_INS0202(pam);
            }
            #endregion

            #region 参加標準記録情報登録
            foreach (CORECLI.QueryEvaluators.SQL_INS020eParameters pam in lstDatabase_SankyoHituyouryo)
            {
                intRet += CORECLI.CompetitionManagement.ExecuteSQL_INS020e(pam);
            }
            #endregion

            // 競技種目情報
            foreach (CORECLI.QueryEvaluators.SQL_INSf10cParameters item in lstDatabase_KyougiSyumoku)
            {
                // 【システム管理マスタ】構成入力方式(競技関連区分)が0:一般ならば競技の個人とチームの登録も行うので先に登録しなければならない
                intRet += CORECLI.Core.ExecuteSQL_INSf10c(item);
            }
            // 競技別処理登録
            foreach (CORECLI.QueryEvaluators.SQL_INS020dParameters item in lstDatabase_KyougiBetsuSyoriToiYou)
            {
                intRet += CORECLI.CompetitionManagement.ExecuteSQL_INS020d(item);
            }
            // レーン情報登録
            foreach (CORECLI.QueryEvaluators.SQL_INS0205Parameters item in lstDatabase_LaneData)
            {
                intRet += CORECLI.CompetitionManagement.ExecuteSQL_INS0205(item);
            }
            // 個人情報登録
            foreach (CORECLI.QueryEvaluators.SQL_INS030fParameters item in lstDatabase_IOrderData)
            {
                intRet += CORECLI.CompetitionManagement.ExecuteSQL_INS030f(item);
            }
            // 競技種目サブ情報
            foreach (CORECLI.QueryEvaluators.SQL_INSf110Parameters item in lstDatabase_KyougiSubInf)
            {
                intRet += CORECLI.Core.ExecuteSQL_INSf110(item);
            }

            #region 番編計画データ作成処理
            // This flag gates the second stage. When it is false, only the inserts above run, and
            // none of the ProgramOrganization insert methods is called.
            if (IS_BANHENTOUROKU)
            {
                List<CORECLI.QueryEvaluators.SQL_INS0301Parameters> lstDatabase_RoundData;
                List<CORECLI.QueryEvaluators.SQL_INS0306Parameters> lstDatabase_KumiData;
                List<CORECLI.QueryEvaluators.SQL_INS0305Parameters> lstDatabase_RoundKumiLaneData;
                List<CORECLI.QueryEvaluators.SQL_INS0310Parameters> lstDatabase_RoundTournamentData;
                lstDatabase_RoundData = new List<CORECLI.QueryEvaluators.SQL_INS0301Parameters>();
                lstDatabase_KumiData = new List<CORECLI.QueryEvaluators.SQL_INS0306Parameters>();
                lstDatabase_RoundKumiLaneData = new List<CORECLI.QueryEvaluators.SQL_INS0305Parameters>();
                lstDatabase_RoundTournamentData = new List<CORECLI.QueryEvaluators.SQL_INS0310Parameters>();
                // The builder names do not line up with the lists they fill. ToTBL_LANEData fills
                // the list later passed to ExecuteSQL_INS0301, and ToTBL_ROUNDData fills both the
                // INS0305 and INS0310 lists.
                ToTBL_LANEData(ref lstDatabase_RoundData);
                ToTBL_KUMIData(ref lstDatabase_KumiData);
                ToTBL_ROUNDData(ref lstDatabase_RoundKumiLaneData, ref lstDatabase_RoundTournamentData);

                // ラウンド／組／レーン
                foreach (CORECLI.QueryEvaluators.SQL_INS0305Parameters item in lstDatabase_RoundKumiLaneData)
                {
                    // The inserts run as INS0305, INS0310, INS0306, then INS0301, which differs
                    // from the order the lists were built in. Each result is added to intRet just
                    // like in the first stage.
                    intRet += CORECLI.ProgramOrganization.ExecuteSQL_INS0305(item);
                }
                // ラウンド／トーナメント
                foreach (CORECLI.QueryEvaluators.SQL_INS0310Parameters item in lstDatabase_RoundTournamentData)
                {
                    intRet += CORECLI.ProgramOrganization.ExecuteSQL_INS0310(item);
                }
                // 組情報
                foreach (CORECLI.QueryEvaluators.SQL_INS0306Parameters item in lstDatabase_KumiData)
                {
                    intRet += CORECLI.ProgramOrganization.ExecuteSQL_INS0306(item);
                }
                // ラウンド情報
                foreach (CORECLI.QueryEvaluators.SQL_INS0301Parameters item in lstDatabase_RoundData)
                {
                    intRet += CORECLI.ProgramOrganization.ExecuteSQL_INS0301(item);
                }
            }
            #endregion

            // This is the sum over both stages, and it is 0 when every list is empty or the
            // inserts report nothing.
            return intRet;
        }

        /// <summary>エクセル入力シートに記入例の存在が検査します。</summary>
        /// <param name="exlParamExcelFile">エクセルオブジェクト</param>
        /// <returns>
        /// TRUE :存在する
        /// FALSE:存在しないまたは不正
        /// </returns>
        private bool ExistsSampleRow(ExcelExClass exlParamExcelFile)
        {
            bool blnRet = false;
            // This asks for rows 2 to 5, from column A to CS_POSITION_COLUMN_END. The loop reads
            // first indices 1 to 4 and second index 2, treating the array as 1-based, so it checks
            // the second column of each of those four sheet rows.
            object[,] objArrayTarget = exlParamExcelFile.GetTargetItems(2, 5, "A", CS_POSITION_COLUMN_END);

            // 記入例を検索
            for (int i = 1; i <= 4; i++)
            {
                // 空を指す場合
                if (objArrayTarget[i, 2] == null)
                {
                    blnRet = false;
                    break;
                }
                // 空文字の場合
                if (objArrayTarget[i, 2].ToString().TrimEnd().TrimStart().Length <= 0)
                {
                    blnRet = false;
                    break;
                }
                // 記入用であるかを判定する
                if (objArrayTarget[i, 2].ToString().IndexOf(CS_ENTRYINF_SAMPLE_KYOUGISHAMEI) < 0)
                {
                    blnRet = false;
                    break;
                }
                // The result is true only when all four rows pass. Any null, blank or non-matching
                // cell breaks out with false, so one bad row rejects the block. Example: rows 2 to
                // 4 contain the sample text but row 5 is blank, so the fourth pass sets false and
                // breaks.
                blnRet = true;
            }

            return blnRet;
        }

        /// <summary>エクセル入力シートに必須競技者の不備が存在するか検査します。</summary>
        private bool ExistsRequiredKyougisha()
        {
            bool blnRet = false;
            // List.Find returns the first element whose flag is true, or null. The result is
            // therefore true as soon as any one entry carries ERROR_KYOUGISHA_REQUIRED, and false
            // for an empty list.
            Excel_EntryInf kgitmp = m_EntryInfInExcel.Find(delegate(Excel_EntryInf n) { return n.ERROR_KYOUGISHA_REQUIRED; });
            if (kgitmp != null)
            {
                blnRet = true;
            }
            return blnRet;
        }

        /// <summary>エクセル入力シートに競技者の不正が存在するか検査します。</summary>
        private bool ExistsValidityKyougisha()
        {
            bool blnRet = false;
            // This uses the same first-match scan as ExistsRequiredKyougisha, here on
            // ERROR_KYOUGISHA_VAILDITY.
            Excel_EntryInf kgitmp = m_EntryInfInExcel.Find(delegate(Excel_EntryInf n) { return n.ERROR_KYOUGISHA_VAILDITY; });
            if (kgitmp != null)
            {
                blnRet = true;
            }
            return blnRet;
        }

        /// <summary>エクセル入力シートに競技者の警告が存在するか検査します。</summary>
        private bool ExistsValidityKyougisha_Warn()
        {
            bool blnRet = false;
            // This uses the same first-match scan, here on WRNING_KYOUGISHA, so one flagged entry
            // makes the result true.
            Excel_EntryInf kgitmp = m_EntryInfInExcel.Find(delegate(Excel_EntryInf n) { return n.WRNING_KYOUGISHA; });
            if (kgitmp != null)
            {
                blnRet = true;
            }
            return blnRet;
        }

        /// <summary>チーム情報に同一内容で競技者Noの異なる競技者が存在するか検査します。</summary>
        private bool ExistsKyougisha_Team(Excel_EntryInf kgiParamSource)
        {
            bool blnRet = false;
            // The scan covers m_EntryInfInExcel_TeamInf, not m_EntryInfInExcel. A match needs
            // NUMBER, TEAMMEI, KYOUGISHAMEI, SHOZOKUMEI and SANKA_KYOUGIMEI all equal to the
            // source while KYOUGISHANO differs, so the source itself never matches. Example: two
            // rows differing only in KYOUGISHANO 3 and 7 make the call true for either one.
            Excel_EntryInf kgitmp = m_EntryInfInExcel_TeamInf.Find(delegate(Excel_EntryInf n) { return n.NUMBER.Equals(kgiParamSource.NUMBER) && n.TEAMMEI.Equals(kgiParamSource.TEAMMEI)
                && n.KYOUGISHAMEI.Equals(kgiParamSource.KYOUGISHAMEI) && n.SHOZOKUMEI.Equals(kgiParamSource.SHOZOKUMEI) && n.SANKA_KYOUGIMEI.Equals(kgiParamSource.SANKA_KYOUGIMEI) && !n.KYOUGISHANO.Equals(kgiParamSource.KYOUGISHANO); });
            if (kgitmp != null)
            {
                blnRet = true;
            }
            return blnRet;
        }

        /// <summary>タイトル行が適正か検査します。</summary>
        /// <param name="exlParamExcelFile">エクセルオブジェクト</param>
        /// <returns>
        /// TRUE :正常
        /// FALSE:名称が不正
        /// </returns>
        private bool ExistsTitleRow(ExcelExClass exlParamExcelFile)
        {
            bool blnRet = false;
            // Only row 1 is read. The check passes when its first cell, as ToString text, equals
            // CS_ENTRYINF_TITLE_NUMBER exactly, with no trimming.
            object[,] objArrayTarget = exlParamExcelFile.GetTargetItems(1, 1, "A", CS_POSITION_COLUMN_END);

            // A null range or a null first cell yields false instead of an exception, and so does
            // any text that differs.
            if (objArrayTarget == null)
            {
                blnRet = false;
            }
            else if (objArrayTarget[1, 1] == null)
            {
                blnRet = false;
            }
            else if (!objArrayTarget[1, 1].ToString().Equals(CS_ENTRYINF_TITLE_NUMBER))
            {
                blnRet = false;
            }
            else
            {
                blnRet = true;
            }

            return blnRet;
        }

        /// <summary>「所属ＮＯ」 エクセルヘッダーが存在するか検査します。</summary>
        /// <param name="exlParamExcelFile">エクセルデータ</param>
        /// <returns>
        /// TRUE :存在
        /// FALSE:存在しない
        /// </returns>
        private bool ExistsShozokuNoColumn(ExcelExClass exlParamExcelFile)
        {
            bool blnRet = false;
            object[,] objArrayTarget = exlParamExcelFile.GetTargetItems(1, 1, "A", CS_POSITION_COLUMN_END);

            if (objArrayTarget == null)
            {
                blnRet = false;
            }
            else if (objArrayTarget[1, CS_ENTRYINF_TITLE_COLUMN_INDEX_SHOZOKUNO] == null)
            {
                blnRet = false;
            }
            else if (!objArrayTarget[1, CS_ENTRYINF_TITLE_COLUMN_INDEX_SHOZOKUNO].ToString().Equals(CS_ENTRYINF_TITLE_SHOZOKUNO))
            {
                blnRet = false;
            }
            else
            {
                blnRet = true;
            }

            return blnRet;
        }

        /// <summary>「所属ＮＯ」 エクセル自動取得項目があるか検査します。</summary>
        /// <param name="lstParamSELb758PData">システム情報マスタ取得データ</param>
        /// <param name="intParamCount">入力行数</param>
        /// <returns>
        /// TRUE :存在
        /// FALSE:存在しない
        /// </returns>
        private bool ExistsInputShozokuNo(List<CORECLI.QueryEvaluators.SQL_SELb758Unit> lstParamSELb758PData, ref int intParamCount)
        {
            bool blnRet = false;
            // The count is reset before the search, so the caller sees 0 whenever the result is
            // false.
            intParamCount = 0;
            // An entry counts when SYOZOKUNO1 is 0 or more, so a negative value is treated as not
            // set. Example: values 3, -1 and 0 give true with intParamCount 2.
            List<CORECLI.QueryEvaluators.SQL_SELb758Unit> kyougitmp = lstParamSELb758PData.FindAll(delegate(CORECLI.QueryEvaluators.SQL_SELb758Unit n) { return n.SYOZOKUNO1 >= 0; });
            if (kyougitmp != null
                && kyougitmp.Count > 0)
            {
                blnRet = true;
                intParamCount = kyougitmp.Count;
            }
            return blnRet;
        }

        /// <summary>選択された競技が構成親競技かを判定します。</summary>
        /// <param name="intSeibetsu">性別</param>
        /// <param name="strParamKyougiMei">競技名称</param>
        /// <returns></returns>
        /// <remarks>
        /// 競技情報の構成親集計フラグを判定する
        /// true：　構成親集計フラグが0より大きい場合
        /// false： 競技が存在しないまたは構成親集計フラグが0以下の場合
        /// </remarks>
        private bool IsKonseiKyougi_Oya(int intSeibetsu, string strParamKyougiMei)
        {
            bool isRet;
            CORECLI.QueryEvaluators.SQL_SELb759Unit kyougitmp;
            isRet = false;
            // 性別区分＝女子ならば女子競技情報を探す
            if (intSeibetsu.Equals(GenericCodeMap.GroupOf("Sexes")["Female"].Code))
            {
                kyougitmp = m_KyougiInf_WoMens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                // The fallback to the other list means a name stored only there is still found.
                // When both lists hold the name, the list for the given sex wins.
                if (kyougitmp == null) kyougitmp = m_KyougiInf_Mens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp != null && kyougitmp.KONSEI_OYA_FLAG > 0)
                {
                    isRet = true;
                }
            }
            else
            {
                kyougitmp = m_KyougiInf_Mens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp == null) kyougitmp = m_KyougiInf_WoMens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp != null && kyougitmp.KONSEI_OYA_FLAG > 0)
                {
                    isRet = true;
                }
            }
            return isRet;
        }

        /// <summary>選択された競技が構成子競技かを判定します。</summary>
        /// <param name="intSeibetsu">性別</param>
        /// <param name="strParamKyougiMei">競技名称</param>
        /// <returns></returns>
        /// <remarks>
        /// 競技情報の構成子集計フラグを判定する
        /// true：　構成子集計フラグが0より大きい場合
        /// false： 競技が存在しないまたは構成子集計フラグが0以下の場合
        /// </remarks>
        private bool IsKonseiKyougi_Ko(int intSeibetsu, string strParamKyougiMei)
        {
            bool isRet;
            CORECLI.QueryEvaluators.SQL_SELb759Unit kyougitmp;
            isRet = false;
            // 性別区分＝女子ならば女子競技情報を探す
            if (intSeibetsu.Equals(GenericCodeMap.GroupOf("Sexes")["Female"].Code))
            {
                kyougitmp = m_KyougiInf_WoMens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp == null) kyougitmp = m_KyougiInf_Mens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                // This uses the same lookup and fallback as IsKonseiKyougi_Oya. Only the flag
                // tested differs, KONSEI_KO_FLAG instead of KONSEI_OYA_FLAG.
                if (kyougitmp != null && kyougitmp.KONSEI_KO_FLAG > 0)
                {
                    isRet = true;
                }
            }
            else
            {
                kyougitmp = m_KyougiInf_Mens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp == null) kyougitmp = m_KyougiInf_WoMens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp != null && kyougitmp.KONSEI_KO_FLAG > 0)
                {
                    isRet = true;
                }
            }
            return isRet;
        }

        /// <summary>ラウンド名称・組番・レーン番に値が入力されているかを判定します。</summary>
        /// <param name="eeiParamTarget">判定対象（Excel_EntryInf クラス）</param>
        /// <returns></returns>
        /// <remarks>
        /// ラウンド名称・組番・レーン番に値が入力されているかを判定する
        /// ture：　ラウンド名称・組番・レーン番が入力されている場合
        /// false： ラウンド名称・組番・レーン番が入力されていない場合
        /// </remarks>
        private bool IsInputBanhenInf(Excel_EntryInf eeiParamTarget)
        {
            bool blnRet = false;
            // One non-empty field is enough, so a row with only a group number counts as entered.
            // Length is read directly, so the three fields must be non-null strings. A value of
            // only spaces has a length above 0 and also counts.
            if (eeiParamTarget.SANKAKYOUGI_ROUNDMEI_BASE.Length > 0 ||
                eeiParamTarget.SANKAKYOUGI_KUMINO_BASE.Length > 0 ||
                eeiParamTarget.SANKAKYOUGI_LANENO_BASE.Length > 0)
            {
                blnRet = true;    // 入力されている場合
            }
            return blnRet;
        }

        /// <summary>番編登録データを作成するかを判定します。</summary>
        private bool IsBanhenTouroku()
        {
            bool blnRet = false;
            // This uses the same first-match scan, here on BANHEN_TOUROKU_FLAG. One flagged entry
            // makes the whole second stage of InsertUpdate eligible.
            Excel_EntryInf kgitmp = m_EntryInfInExcel.Find(delegate(Excel_EntryInf n) { return n.BANHEN_TOUROKU_FLAG; });
            if (kgitmp != null)
            {
                blnRet = true;
            }
            return blnRet;
        }

        /// <summary>番編計画登録データを作成する競技者かを判定します。</summary>
        /// <param name="eeiParamTarget">判定対象（Excel_EntryInf クラス）</param>
        /// <returns></returns>
        /// <remarks>
        /// 番編計画登録データを作成する競技者かを判定する
        /// ture：　番編計画登録データ作成対象の場合
        /// false： 番編計画登録データ作成対象でない場合
        /// </remarks>
        private bool IsBanhenTourokuKyougisha(Excel_EntryInf eeiParamTarget)
        {
            bool blnRet = false;

            // Rows with none of the three fields filled are never selected, whatever their team or
            // event kind.
            if (IsInputBanhenInf(eeiParamTarget))
            {
                // An m_SystemControlKB of 1 selects this rule, and any other value falls to the
                // else branch.
                if (this.m_SystemControlKB == 1)    // ユーザの場合
                {
                    // Because && binds tighter than ||, this reads as IS_TEAM || (not relay && not
                    // ekiden/road race), the same grouping the else branch writes with
                    // parentheses. Team entries always qualify. Individual entries qualify only
                    // when IsShhumokuKB_Relay and IsShhumokuKB_EkidenRoadlace are both false.
                    if (eeiParamTarget.IS_TEAM || !IsShhumokuKB_Relay(eeiParamTarget.SANKA_KYOUGI_SHUMOKUKB) && !IsShhumokuKB_EkidenRoadlace(eeiParamTarget.SANKA_KYOUGI_SHUMOKUKB))
                    {
                        blnRet = true;
                    }
                }
                else                                // 一般の場合
                {
                    // This branch adds IsShhumokuKB_Mixed to the exclusions. An individual entry
                    // whose kind makes that return true qualifies when m_SystemControlKB is 1 but
                    // not here.
                    if (eeiParamTarget.IS_TEAM || (!IsShhumokuKB_Relay(eeiParamTarget.SANKA_KYOUGI_SHUMOKUKB) && !IsShhumokuKB_EkidenRoadlace(eeiParamTarget.SANKA_KYOUGI_SHUMOKUKB) && !IsShhumokuKB_Mixed(eeiParamTarget.SANKA_KYOUGI_SHUMOKUKB)))
                    {
                        blnRet = true;
                    }
                }
            }
            return blnRet;
        }

        /// <summary>次の競技者Noを求めます。</summary>
        private int GetNextKyougishaNo()
        {
            int intRetKyougishaNo = 0;
            // The sort works on a copy, so m_EntryInfInExcel keeps its own order.
            List<Excel_EntryInf> kgitmp = new List<Excel_EntryInf>(m_EntryInfInExcel);
            // Subtracting cmp1 from cmp2 sorts in descending order, leaving the largest
            // KYOUGISHANO at index 0. Reading kgitmp[0] needs m_EntryInfInExcel to hold at least
            // one entry.
            kgitmp.Sort(delegate(Excel_EntryInf cmp1, Excel_EntryInf cmp2) { return cmp2.KYOUGISHANO - cmp1.KYOUGISHANO; });
            intRetKyougishaNo = kgitmp[0].KYOUGISHANO;
            // 初期値(-1)を設定する
            if (intRetKyougishaNo < 0)
            {
                // A largest value below 0 means no number has been assigned yet, so numbering
                // starts again from 1. Example: a largest value of 12 gives 13, and all entries at
                // -1 give 1.
                intRetKyougishaNo = 0;
            }
            intRetKyougishaNo += 1;
            return intRetKyougishaNo;
        }

        /// <summary>所属地名から所属地Noを取得します。</summary>
        /// <param name="strParamShozokuchiMei">所属地名</param>
        /// <returns></returns>
        /// <remarks>所属地を識別するコードを取得する</remarks>
        private int GetShozokuchiNo(string strParamShozokuchiMei)
        {
            int intRetShozokuchiNo = -1;
            // string.Equals is an exact, case-sensitive match, and the first matching entry wins.
            // The -1 set above is returned when nothing matches.
            Excel_ShozokuchiInf kgitmp = m_ShozokuchiInf_BaseDB.Find(delegate(Excel_ShozokuchiInf n) { return n.SHOZOKUMCHIEI.Equals(strParamShozokuchiMei); });
            if (kgitmp != null)
            {
                intRetShozokuchiNo = kgitmp.SHOZOKUCHINO;
            }
            return intRetShozokuchiNo;
        }

        /// <summary>選択された競技の競技Noを取得します。</summary>
        /// <param name="intSeibetsu">性別</param>
        /// <param name="strParamKyougiMei">競技名称</param>
        /// <returns></returns>
        /// <remarks>性別区分、競技名称から競技Noを取得する</remarks>
        private int GetKyougiNo(int intSeibetsu, string strParamKyougiMei)
        {
            // A result of -1 marks a name found in neither the women's nor the men's list.
            int intRetKyougiNo = -1;
            CORECLI.QueryEvaluators.SQL_SELb759Unit kyougitmp;
            // 性別区分＝女子ならば女子競技情報を探す
            if (intSeibetsu.Equals(GenericCodeMap.GroupOf("Sexes")["Female"].Code))
            {
                // As in the flag checks, the list for the given sex is searched first and the
                // other list only when the name is missing there.
                kyougitmp = m_KyougiInf_WoMens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp == null) kyougitmp = m_KyougiInf_Mens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp != null)
                {
                    intRetKyougiNo = kyougitmp.KYOGINO;
                }
            }
            else
            {
                kyougitmp = m_KyougiInf_Mens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp == null) kyougitmp = m_KyougiInf_WoMens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp != null)
                {
                    intRetKyougiNo = kyougitmp.KYOGINO;
                }
            }
            return intRetKyougiNo;
        }

        /// <summary>選択された競技の内訳種目Noを取得します。</summary>
        /// <param name="intSeibetsu">性別</param>
        /// <param name="strParamKyougiMei">競技名称</param>
        /// <returns></returns>
        /// <remarks>性別区分、競技名称から内訳種目Noを取得する</remarks>
        private int GetKyougiSubNo(int intSeibetsu, string strParamKyougiMei)
        {
            // Not found returns 0 here rather than -1 as in GetKyougiNo, the same value as a
            // stored UCHIWAKE_SYUMOKUNO of 0.
            int intRetKyougiNo = 0;
            CORECLI.QueryEvaluators.SQL_SELb759Unit kyougitmp;
            // 性別区分＝女子ならば女子競技情報を探す
            if (intSeibetsu.Equals(GenericCodeMap.GroupOf("Sexes")["Female"].Code))
            {
                kyougitmp = m_KyougiInf_WoMens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp == null) kyougitmp = m_KyougiInf_Mens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp != null)
                {
                    intRetKyougiNo = kyougitmp.UCHIWAKE_SYUMOKUNO;
                }
            }
            else
            {
                kyougitmp = m_KyougiInf_Mens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp == null) kyougitmp = m_KyougiInf_WoMens_BaseDB.Find(delegate(CORECLI.QueryEvaluators.SQL_SELb759Unit n) { return n.KYOGIMEI.Equals(strParamKyougiMei); });
                if (kyougitmp != null)
                {
                    intRetKyougiNo = kyougitmp.UCHIWAKE_SYUMOKUNO;
                }
            }
            return intRetKyougiNo;
        }
        #endregion
    }
}
