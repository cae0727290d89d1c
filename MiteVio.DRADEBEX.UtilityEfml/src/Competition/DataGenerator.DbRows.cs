/*
 * Builds lists of insert-parameter objects from entry, affiliation, affiliation-area and team
 * collections held in the class's m_ fields, and deletes one competition's rows across many
 * tables. GetDBUpdateData fills eight caller-supplied lists by calling the competitor,
 * affiliation, affiliation-area and team builders in turn, and the competitor builder hands each
 * entry row to ToTBL_SANKAKYOGIData for its participation rows. The lane, group and round builders
 * follow the same pattern for their own lists: copy the fields, then Add. Every builder only
 * appends, so the caller owns the lists and must pass them already created. Delete issues one
 * delete per table keyed by m_TaikaiNo and returns the sum of the integers those calls return.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

// ******************************************************************************
//  [機能概  要] 大会運用ユーティリティ/データ作成 のデータベースデータ作成クラス
// ******************************************************************************
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    using ProgramOrganization = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ProgramOrganization;

    internal partial class DataGenerator : DataGenerator_Base
    {
        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     DBに更新するデータを取得するメソッド </summary>
        /// <param name="lstParamKyougishaInf">
        ///     競技者情報   リストに格納された 「競技者情報」 を格納したSQL関数の入力パラメータクラスのリスト </param>
        /// -------------------------------------------------------------------------------
        private void GetDBUpdateData(
            ref List<SQL_INSf10cParameters> lstParamKyougishaInf,
            ref List<SQL_INS020dParameters> lstParamKyougishaExInf,
            ref List<SQL_INS0205Parameters> lstParamKyougisha_SankaKyougiInf,
            ref List<SQL_INS030fParameters> lstParamKyougisha_SankaKyougiExInf,
            ref List<SQL_INS0202Parameters> lstParamShozokuInf,
            ref List<SQL_INS020eParameters> lstParamShozokuExInf,
            ref List<SQL_INSf104Parameters> lstParamShozokuchiInf,
            ref List<SQL_INSf110Parameters> lstParamTeamInf
        )
        {
            // 競技者情報 SQLインサートパラメータリスト作成
            ToTBL_KYOGISYAData
            (
                ref lstParamKyougishaInf,
                ref lstParamKyougishaExInf,
                ref lstParamKyougisha_SankaKyougiInf,
                ref lstParamKyougisha_SankaKyougiExInf
            );

            // 所属情報 SQLインサートパラメータリスト作成
            ToTBL_SYOZOKUData( ref lstParamShozokuInf, ref lstParamShozokuExInf );

            // 所属地情報 SQLインサートパラメータリスト作成
            ToTBL_SYOZOKUTIData( ref lstParamShozokuchiInf );

            // TBL_TEAM インサートパラメータの作成
            ToTBL_TEAMData( ref lstParamTeamInf );
        }
        
        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     競技者情報の登録情報の取得メソッド </summary>
        /// <param name="lstINS0203ParamsData">
        ///     競技者情報 新規登録用リスト </param>
        /// <remarks>
        ///     [機能]
        ///        競技者情報の登録情報の取得メソッド
        ///     [履歴]
        ///        yyyy/MM/dd 作成者
        ///          新規作成
        ///        2013/05/22 00:00 インポート
        /// </remarks>
        /// -------------------------------------------------------------------------------
        private void ToTBL_KYOGISYAData
        (
            ref List<SQL_INSf10cParameters> lstINS0203ParamsData,
            ref List<SQL_INS020dParameters> lstINS020dParamsData,
            ref List<SQL_INS0205Parameters> lstINS0205ParamsData,
            ref List<SQL_INS030fParameters> lstINS030fParamsData
            )
        {
            // 競技者情報.スプレッドリストループ
            foreach (Excel_EntryInf eEntryInf in m_EntryInfInExcel)
            {
                // 個人（参加競技情報）のとき
                if (false == eEntryInf.IS_SANKA_KYOUGI_KONSEIKYOUGI_KO)
                {
                    // 1件目の参加競技のとき、競技者情報を作成
                    if (eEntryInf.SANKAKYOGI_SEQ == 1)
                    {
                        /** 競技者情報(TBL_KYOGISYA)をパラメータリストに追加 ****/
                        #region -- 初期処理 --
                        SQL_INSf10cParameters paramKyougishaInf = new SQL_INSf10cParameters();
                        #endregion -- 初期処理 --
                        #region -- パラメータ設定 --
                        // Rows flagged IS_SANKA_KYOUGI_KONSEIKYOUGI_KO never reach this point, so
                        // they produce neither competitor nor participation rows. TAIKAINO and
                        // KYOGISYANO come straight from the entry row, so every participation row
                        // built later for the same entry carries the same key pair.
                        paramKyougishaInf.TAIKAINO = eEntryInf.TAIKAINO;                    // 大会番号                                                         【主キー】
                        paramKyougishaInf.KYOGISYANO = eEntryInf.KYOUGISHANO;               // 競技者No.                                                        【主キー】
                        // Only the first affiliation slot is filled. The link to an affiliation
                        // rests only on this value equalling a SYOZOKUNO that ToTBL_SYOZOKUData
                        // produces; nothing here checks that such an affiliation exists.
                        paramKyougishaInf.SYOZOKUNO1 = eEntryInf.SHOZOKUNO;                 // 所属チームNo.
                        paramKyougishaInf.NUMBER1 = eEntryInf.NUMBER1;
                        paramKyougishaInf.NUMBER2 = eEntryInf.NUMBER2;
                        // IS_TEAM picks the source of each name: a team entry takes its team
                        // names, and an individual entry takes its own. KYOGISYAMEI and
                        // KYOGISYASEISIKI get the same value in both cases.
                        paramKyougishaInf.KYOGISYAMEI = eEntryInf.IS_TEAM ? eEntryInf.TEAMMEI : eEntryInf.KYOUGISHAMEI; // 競技者名
                        paramKyougishaInf.KYOGISYAKANA = eEntryInf.IS_TEAM ? eEntryInf.TEAMMEI_KANA : eEntryInf.KYOUGISHAMEI_KANA; // 競技者名（カナ）
                        // For an individual, no shorter form is used and the abbreviation is the
                        // full KYOUGISHAMEI, while a team uses TEAMMEI_RYAKU.
                        paramKyougishaInf.KYOGISYARYAKU = eEntryInf.IS_TEAM ? eEntryInf.TEAMMEI_RYAKU : eEntryInf.KYOUGISHAMEI; // 競技者略称名
                        paramKyougishaInf.KYOGISYASEISIKI = eEntryInf.IS_TEAM ? eEntryInf.TEAMMEI : eEntryInf.KYOUGISHAMEI; // 競技者正式名
                        paramKyougishaInf.SEIBETU = eEntryInf.SEIBETSUKB;           // 性別区分 ( C#型は int? )
                        paramKyougishaInf.GAKUNEN = eEntryInf.GAKUNEN;              // 学年
                        paramKyougishaInf.SEINEN = eEntryInf.SEINEN;                // 成年区分

                        // 誕生日（月日4桁）を取得
                        string strGappi = eEntryInf.GAPPI.PadLeft( 4, '0' );
                        // Left-padding to four characters lets three-digit input work: GAPPI "512"
                        // becomes "0512", giving month "05" and day "12". Input longer than four
                        // characters keeps only its first four, a null GAPPI throws
                        // NullReferenceException at PadLeft, and nothing checks that the digits
                        // form a real date.
                        string strMonth = strGappi.Substring( 0, 2 );
                        string strDay = strGappi.Substring( 2, 2 );
                        // Rejoining month and day means the stored GAPPI is always exactly four
                        // characters whenever no exception was thrown above.
                        paramKyougishaInf.GAPPI = strMonth + strDay;              // 月日

                        paramKyougishaInf.KOJINSYOZOKUTIMEI = eEntryInf.KOJIN_SHOZOKUCHIMEI;  // 個人所属地名
                        paramKyougishaInf.RIKUREN = eEntryInf.JAAFID;                         // 陸連登録番号
                        // KYOGISYAFLG encodes IS_TEAM as 1 for a team and 0 for an individual, the
                        // same flag that drove the name and country choices.
                        paramKyougishaInf.KYOGISYAFLG = eEntryInf.IS_TEAM ? 1 : 0;  // 競技者フラグ
                        #endregion -- パラメータ設定 --

                        #region -- パラメータリストに追加 --
                        // The competitor row is added only for the entry with SANKAKYOGI_SEQ 1, so
                        // a competitor entered in several events yields one row here. A competitor
                        // whose rows lack a SEQ 1 entry gets participation rows but no competitor
                        // row, whatever order the rows arrive in.
                        lstINS0203ParamsData.Add(paramKyougishaInf);
                        #endregion -- パラメータリストに追加 --

                        /** 競技者拡張情報(TBL_KYOGISYA_EX)をパラメータリストに追加 ****/
                        #region -- 初期処理 --
                        SQL_INS020dParameters paramKyougishaExInf = new SQL_INS020dParameters();
                        #endregion -- 初期処理 --

                        #region -- パラメータ設定 --
                        paramKyougishaExInf.TAIKAINO = eEntryInf.TAIKAINO;
                        paramKyougishaExInf.KYOGISYANO = eEntryInf.KYOUGISHANO;
                        paramKyougishaExInf.KYOGISYAMEI_E = eEntryInf.IS_TEAM ? eEntryInf.TEAMMEI_E : eEntryInf.KYOUGISHAMEI_E;
                        // Unlike the name and country, no English affiliation-area name is taken
                        // from the entry, so this column is always an empty string.
                        paramKyougishaExInf.KOJINSYOZOKUTIMEI_E = string.Empty;
                        // COUNTRY follows the same IS_TEAM choice as the names.
                        paramKyougishaExInf.COUNTRY = eEntryInf.IS_TEAM ? eEntryInf.TEAM_COUNTRY : eEntryInf.KYOUGISHA_COUNTRY;
                        // The six numeric and three string extension columns are filled explicitly
                        // with 0 and empty strings, so each parameter has a defined value.
                        paramKyougishaExInf.EXTEND1 = 0;
                        paramKyougishaExInf.EXTEND2 = 0;
                        paramKyougishaExInf.EXTEND3 = 0;
                        paramKyougishaExInf.EXTEND4 = 0;
                        paramKyougishaExInf.EXTEND5 = 0;
                        paramKyougishaExInf.EXTEND6 = 0;
                        paramKyougishaExInf.EXTEND7 = string.Empty;
                        paramKyougishaExInf.EXTEND8 = string.Empty;
                        paramKyougishaExInf.EXTEND9 = string.Empty;
                        #endregion -- パラメータ設定 --

                        #region -- パラメータリストに追加 --
                        // The extension parameter is added right after its base row, which keeps
                        // the TBL_KYOGISYA and TBL_KYOGISYA_EX lists index-aligned.
                        lstINS020dParamsData.Add(paramKyougishaExInf);
                        #endregion

                        /** 競技者-参加競技情報(TBL_KYOGISYA_SANKAKYOGI)をパラメータリストに追加 ****/
                        ToTBL_SANKAKYOGIData( eEntryInf, ref lstINS0205ParamsData, ref lstINS030fParamsData);     // 競技者-参加競技情報のデータ作成
                    }
                    // 2件目以降の参加競技の場合は、参加競技情報のみ作成
                    else
                    {
                        // Later events of the same competitor add only participation rows, and
                        // these reuse the competitor key that the SEQ 1 entry writes.
                        ToTBL_SANKAKYOGIData( eEntryInf, ref lstINS0205ParamsData, ref lstINS030fParamsData);     // 競技者-参加競技情報のデータ作成
                    }
                }
            }
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     競技者-参加競技情報登録情報の作成を行うもの </summary>
        /// <param name="ekiParamTargetKyougishaInf">
        ///     競技者情報から取得した値格納用クラス </param>
        /// <param name="lstINS0205ParamsData">
        ///     競技者-参加競技情報       競技記録未設定 用リスト </param>
        /// <param name="lstINS030fParamsData">
        ///     競技者-参加競技情報拡張情報 競技記録未設定 用リスト </param>
        /// -------------------------------------------------------------------------------
        private void ToTBL_SANKAKYOGIData
        (
            Excel_EntryInf ekiParamTargetKyougishaInf,
            ref List<SQL_INS0205Parameters> lstINS0205ParamsData,
            ref List<SQL_INS030fParameters> lstINS030fParamsData
        )
        {
            /** 競技者-参加競技情報 ****/
            // 重複データがあった場合は処理終了
            if (ekiParamTargetKyougishaInf.IS_DETAIL_IN_TEAM)
            {
                // Only team-member detail rows are checked for duplicates. If a participation row
                // with the same KYOGISYANO and KYOGINO already exists, the method returns before
                // adding to either list, so the two participation lists stay the same length. Find
                // scans the whole list on each call.
                if (lstINS0205ParamsData.Find(delegate(SQL_INS0205Parameters n)
                    {
                        // Equals compares by value, and TAIKAINO is not part of the match, so only
                        // the competitor and event numbers decide whether a row counts as already
                        // present.
                        return n.KYOGISYANO.Equals(ekiParamTargetKyougishaInf.KYOUGISHANO) && n.KYOGINO.Equals(ekiParamTargetKyougishaInf.SANKA_KYOUGINO);
                    }) != null)
                {
                    // Returning here skips both the base row and the extension row for this entry.
                    return;
                }
            }
            #region 初期処理
            // 登録用パラメータを作成
            SQL_INS0205Parameters paramKyougisha_SankaKyougiInf = new SQL_INS0205Parameters();
            #endregion
            #region パラメータ設定
            // These key columns match those of the extension row below, pairing each participation
            // parameter with exactly one participation-extension parameter.
            paramKyougisha_SankaKyougiInf.TAIKAINO = ekiParamTargetKyougishaInf.TAIKAINO;                              // 大会番号       TAIKAINO            【主キー】
            paramKyougisha_SankaKyougiInf.KYOGINO = ekiParamTargetKyougishaInf.SANKA_KYOUGINO;                         // 競技番号       KYOGINO             【主キー】
            paramKyougisha_SankaKyougiInf.KYOGISYANO = ekiParamTargetKyougishaInf.KYOUGISHANO;                         // 競技者番号     KYOGISYANO          【主キー】
            // KIROKU takes the record already in its database form from SANKAKYOGI_KIROKU_DBTYPE,
            // and no conversion happens in this method.
            paramKyougisha_SankaKyougiInf.KIROKU = ekiParamTargetKyougishaInf.SANKAKYOGI_KIROKU_DBTYPE;               // 競技記録       KIROKU              決勝記録
            paramKyougisha_SankaKyougiInf.OPENFLG = ekiParamTargetKyougishaInf.SANKAKYOUGI_OPENFLAG;                  // OPENフラグ     OPENFLG             団体戦受付　オープン参加フラグ (なし:0, あり:1)
            paramKyougisha_SankaKyougiInf.KIROKUFLG = ekiParamTargetKyougishaInf.SANKAKYOGI_KIROKU_KB;                // 記録フラグ     KIROKUFLG           決勝記録の理由(追加:10、棄権:20、失格:30、欠場:40、特別:50、フォール:60)
            #endregion
            #region リスト情報追加処理
            // リスト情報に追加処理実行
            lstINS0205ParamsData.Add(paramKyougisha_SankaKyougiInf);
            #endregion

            /** 競技者-参加競技情報拡張情報 ****/
            #region 初期処理
            // 登録用パラメータを作成
            SQL_INS030fParameters paramKyougisha_SankaKyougiExInf = new SQL_INS030fParameters();
            #endregion
            #region パラメータ設定
            paramKyougisha_SankaKyougiExInf.TAIKAINO = ekiParamTargetKyougishaInf.TAIKAINO;                            // 大会番号       TAIKAINO            【主キー】
            paramKyougisha_SankaKyougiExInf.KYOGINO = ekiParamTargetKyougishaInf.SANKA_KYOUGINO;                       // 競技番号       KYOGINO             【主キー】
            paramKyougisha_SankaKyougiExInf.KYOGISYANO = ekiParamTargetKyougishaInf.KYOUGISHANO;                       // 競技者番号     KYOGISYANO          【主キー】
            // The personal-best and season-best records and their flags start at 0; this method
            // never reads them from the entry.
            paramKyougisha_SankaKyougiExInf.PERSONALBESTKIROKU = 0;                                                    // 自己ベスト記録 PERSONALBESTKIROKU 
            paramKyougisha_SankaKyougiExInf.KIROKUFLG_PB = 0;                                                          // 記録フラグ     KIROKUFLG_PB
            paramKyougisha_SankaKyougiExInf.SEASONBESTKIROKU = 0;                                                      // シーズンベスト記録 SEASONBESTKIROKU
            paramKyougisha_SankaKyougiExInf.KIROKUFLG_SB = 0;                                                          // 記録フラグ     KIROKUFLG_SB
            // The team ranking, group and trial-order extensions also start at 0, even for team
            // members. A member's trial order is carried separately by the ascending IDs that
            // ToTBL_TEAMData assigns in SEQ order.
            paramKyougisha_SankaKyougiExInf.EXTEND1 = 0;                                                               // 団体戦内順位
            paramKyougisha_SankaKyougiExInf.EXTEND2 = 0;                                                               // 団体戦内グループ
            paramKyougisha_SankaKyougiExInf.EXTEND3 = 0;                                                               // 団体戦試技順
            paramKyougisha_SankaKyougiExInf.EXTEND4 = 0;
            paramKyougisha_SankaKyougiExInf.EXTEND5 = 0;
            paramKyougisha_SankaKyougiExInf.EXTEND6 = 0;
            paramKyougisha_SankaKyougiExInf.EXTEND7 = string.Empty;
            paramKyougisha_SankaKyougiExInf.EXTEND8 = string.Empty;
            paramKyougisha_SankaKyougiExInf.EXTEND9 = string.Empty;
            #endregion
            #region リスト情報追加処理
            // リスト情報に追加処理実行
            lstINS030fParamsData.Add(paramKyougisha_SankaKyougiExInf);
            #endregion
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     所属情報の登録情報の作成を行うもの </summary>
        /// <param name="lstINS0202ParamsData">
        ///     所属情報         新規登録用リスト </param>
        /// <param name="lstINS020eParamData">
        ///     所属情報拡張情報 新規登録用リスト </param>
        /// <remarks>
        ///     [機能]
        ///        所属情報の登録情報の作成を行うモジュール
        /// </remarks>
        /// -------------------------------------------------------------------------------
        private void ToTBL_SYOZOKUData
        (
            ref List<SQL_INS0202Parameters> lstINS0202ParamsData,
            ref List<SQL_INS020eParameters> lstINS020eParamData
        )
        {
            // 所属情報ループ
            foreach ( Excel_ShozokuInf eShozokuInf in m_ShozokuInfInExcel )
            {
            
                /** 所属情報(TBL_SYOZOKU)をパラメータリストに追加 ****/
                #region -- 初期処理 --
                SQL_INS0202Parameters paramShozokuInf = new SQL_INS0202Parameters();
                #endregion -- 初期処理 --

                #region -- パラメータ設定 --
                // Each affiliation row in m_ShozokuInfInExcel becomes one TBL_SYOZOKU parameter
                // unconditionally, whatever its English name holds.
                paramShozokuInf.TAIKAINO = eShozokuInf.TAIKAINO;                  // 大会番号       TAIKAINO     【主キー】
                paramShozokuInf.SYOZOKUNO = eShozokuInf.SHOZOKUNO;                // 所属No         SYOZOKUNO    【主キー】
                // SYOZOKUTINO is the same kind of affiliation-area code that ToTBL_SYOZOKUTIData
                // writes as SYOZOKUTINO.
                paramShozokuInf.SYOZOKUTINO = eShozokuInf.SHOZOKUCHINO;           // 所属地コード   SYOZOKUTINO
                paramShozokuInf.SYOZOKUMEI = eShozokuInf.SHOZOKUMEI;              // 所属名         SYOZOKUHMEI
                paramShozokuInf.SYOZOKUKANA = eShozokuInf.SHOZOKUMEI_KANA;        // 所属名カナ     SYOZOKUKANA
                paramShozokuInf.SYOZOKURYAKU = eShozokuInf.SHOZOKUMEI_RYAKU;      // 所属名略称     SYOZOKURYAKU
                paramShozokuInf.SYOZOKUSEISIKI = eShozokuInf.SHOZOKUMEI_SEISHIKI; // 所属名録正式名 SYOZOKUSEISIKI
                #endregion -- パラメータ設定 --
                #region -- リストに追加 --
                // The base row is added before the English-name check below, so it is present even
                // when no extension row follows.
                lstINS0202ParamsData.Add( paramShozokuInf );
                #endregion -- リストに追加 --

                /** 所属情報拡張情報(TBL_SYOZOKU_EX)をパラメータリストに追加 ****/
                #region -- 初期処理 --
                SQL_INS020eParameters paramShozokuExInf = new SQL_INS020eParameters();
                #endregion
                #region -- パラメータ設定 --
                // エクストラ情報 NULL を許さないこと。
                if (eShozokuInf.SHOZOKUMEI_E.Trim().Length > 0)
                {
                    // The extension row is built only when SHOZOKUMEI_E still has content after
                    // Trim, and the untrimmed value is what gets stored. A null SHOZOKUMEI_E
                    // throws NullReferenceException at Trim before either list changes for this
                    // row.
                    paramShozokuExInf.TAIKAINO = eShozokuInf.TAIKAINO;
                    paramShozokuExInf.SYOZOKUNO = eShozokuInf.SHOZOKUNO;
                    paramShozokuExInf.SYOZOKUMEI_E = eShozokuInf.SHOZOKUMEI_E;
                    // The extension columns get fixed values of 0 and empty strings.
                    paramShozokuExInf.EXTEND1 = 0;
                    paramShozokuExInf.EXTEND2 = 0;
                    paramShozokuExInf.EXTEND3 = 0;
                    paramShozokuExInf.EXTEND4 = 0;
                    paramShozokuExInf.EXTEND5 = 0;
                    paramShozokuExInf.EXTEND6 = 0;
                    paramShozokuExInf.EXTEND7 = string.Empty;
                    paramShozokuExInf.EXTEND8 = string.Empty;
                    paramShozokuExInf.EXTEND9 = string.Empty;
                    #endregion
                    #region -- リストに追加 --
                    // This Add sits inside the blank-name check, so the extension list can be
                    // shorter than the affiliation list and is not index-aligned with it.
                    lstINS020eParamData.Add( paramShozokuExInf );
                    #endregion

                }
            }
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     所属地名情報の登録情報の作成を行うもの </summary>
        /// <param name="lstINSf104ParamsData">
        ///     所属地名情報 新規登録用リスト </param>
        /// <remarks>
        ///     [機能]
        ///        所属地名情報の登録情報の作成を行うモジュール
        /// </remarks>
        /// -------------------------------------------------------------------------------
        private void ToTBL_SYOZOKUTIData
        (
            ref List<SQL_INSf104Parameters> lstINSf104ParamsData
        )
        {
            // 所属地情報ループ
            foreach( Excel_ShozokuchiInf eShozokuchiInf in m_ShozokuchiInf_BaseDB )
            {
                // 新規登録フラグがONの場合
                if (eShozokuchiInf.SHINKI_FLAG)
                {
                
                    /** 所属地情報(TBL_SYOZOKUTI)をパラメータリストに追加 ****/
                    #region -- 初期処理 --
                    SQL_INSf104Parameters paramShozokuchiMeiInf = new SQL_INSf104Parameters();
                    #endregion -- 初期処理 --
                    #region -- パラメータ設定 --
                    // Only entries with SHINKI_FLAG set are added, and they come from
                    // m_ShozokuchiInf_BaseDB rather than from a spreadsheet list. The parameter
                    // carries no TAIKAINO, and Delete has no step for TBL_SYOZOKUTI, so these rows
                    // are not scoped to a competition number.
                    paramShozokuchiMeiInf.SYOZOKUTINO = eShozokuchiInf.SHOZOKUCHINO;                    // 所属地コード
                    paramShozokuchiMeiInf.SYOZOKUTIMEI = eShozokuchiInf.SHOZOKUMCHIEI;                  // 所属地名
                    paramShozokuchiMeiInf.SYOZOKUTIKANA = eShozokuchiInf.SHOZOKUCHIMEI_KANA;            // 所属地名カナ
                    // PRINTNO is copied as given, and the list is not reordered by it here.
                    paramShozokuchiMeiInf.PRINTNO = eShozokuchiInf.SHOZOKUCHI_PRINTNO;                  // 印刷順
                    #endregion -- パラメータ設定 --
                    #region -- リストに追加 --
                    lstINSf104ParamsData.Add( paramShozokuchiMeiInf );
                    #endregion -- リストに追加 --
                }
            }
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     団体戦情報の登録情報の取得 </summary>
        /// <param name="lstINSf110ParamsData">
        ///     団体戦情報 新規登録用リスト </param>
        /// <remarks>
        ///     [機能]
        ///        団体戦情報の登録情報の取得
        ///     [履歴]
        ///        yyyy/MM/dd 作成者
        ///          新規作成
        ///        2013/04/02 リスト格納処理
        ///        2013/04/18 競技者情報.団体戦情報ID廃止対応
        /// </remarks>
        /// -------------------------------------------------------------------------------
        private void ToTBL_TEAMData( ref List<SQL_INSf110Parameters> lstINSf110ParamsData )
        {
            // iTeamID is one running counter for the whole call and is not reset for each team. If
            // team A has three members and team B has two, A's members get IDs 1, 2 and 3 and B's
            // get 4 and 5. The counter restarts at 1 on every call.
            int iTeamID = 1;    // 未使用のIDを保持する

            // --団体情報スプレッドリストループ----------------------
            foreach (Excel_EntryInf ekiTeamInf in m_EntryInfInExcel_TeamInf)
            {
                // チーム別スプレッドから対象チームを検索
                List<Excel_EntryInf> lstFindDetailInTeam = m_EntryInfInExcel_DetailInTeam.FindAll(delegate(Excel_EntryInf n)
                {
                    // Members are matched to a team only by TEAMNO equality; TAIKAINO is not
                    // compared.
                    return n.TEAMNO.Equals(ekiTeamInf.TEAMNO);
                });

                // 対象チームのチーム別スプレッドループ
                if (lstFindDetailInTeam != null)
                {
                    // This comparison makes List.Sort order members by ascending SEQ, so the IDs
                    // follow trial order. Sort is not stable, so members that share a SEQ may come
                    // out in either order.
                    lstFindDetailInTeam.Sort(delegate(Excel_EntryInf cmp1, Excel_EntryInf cmp2)
                    {
                        int iRetc = 0;
                        // 試技順 - 試技順, 昇順
                        iRetc = cmp1.SEQ - cmp2.SEQ;
                        if (iRetc != 0)
                        {
                            return iRetc;
                        }
                        return iRetc;
                    });

                    // A team with no matching detail rows yields an empty list, which adds nothing
                    // and leaves iTeamID unchanged.
                    foreach (Excel_EntryInf ekiDetailInfInTeam in lstFindDetailInTeam)
                    {

                    	/** 団体戦情報(TBL_TEAM)をパラメータリストに追加 ****/
                    	#region -- 初期処理 --
                    	SQL_INSf110Parameters paramTeamInf = new SQL_INSf110Parameters();
                    	#endregion -- 初期処理 --

                        // TEAMNO taken from the member row equals the team's own TEAMNO because of
                        // the FindAll filter.
                        paramTeamInf.TAIKAINO       = ekiDetailInfInTeam.TAIKAINO;      // 大会番号                                          【主キー】
                    	paramTeamInf.TEAMNO         = ekiDetailInfInTeam.TEAMNO;        // 団体戦No.                                         【主キー】

                        paramTeamInf.ID             = iTeamID;                          // 採番"いただいた番号"(団体戦情報ID) DBのIDと被らないように

                        // KYOGISYANO is the member's own competitor number, so each member yields
                        // one parameter linking the team number to that competitor.
                        paramTeamInf.KYOGISYANO     = ekiDetailInfInTeam.KYOUGISHANO;   // 競技者No.      ★競技者情報 (Is_チーム = true)の競技者No.

                        // チームIDをインクリメント
                        iTeamID = iTeamID + 1;

                    #region -- パラメータリストに追加 --
                    // One parameter is added per member, so the list length equals the total
                    // number of members found across all teams. The last ID issued equals that
                    // count.
                    lstINSf110ParamsData.Add(paramTeamInf);

                    #endregion
                }
            }
            }
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     DBの競技進行情報のレーン情報に更新するデータを取得するメソッド </summary>
        /// <param name="lstINS0301ParamsData">
        ///     レーン情報リストに格納された 「レーン情報」 を格納したSQL関数の入力パラメータクラスのリスト</param>
        /// -------------------------------------------------------------------------------
        private void ToTBL_LANEData( ref List<SQL_INS0301Parameters> lstINS0301ParamsData )
        {
            // レーン情報.スプレッドリストループ
            foreach ( Excel_LaneInf eLaneInf in m_LaneInfInExcel )
            {
                #region -- 初期処理 --

                // 競技進行情報（レーン情報）SQLインサート用のパラメータ
                SQL_INS0301Parameters paramLaneInf = new SQL_INS0301Parameters();
                #endregion -- 初期処理 --

                #region -- パラメータ設定 --

                // Each lane row in m_LaneInfInExcel is copied field for field into one parameter,
                // with no filtering, defaulting or duplicate check.
                paramLaneInf.TAIKAINO = eLaneInf.TAIKAINO;                // 大会番号       TAIKAINO            【主キー】
                paramLaneInf.KYOGINO = eLaneInf.KYOGINO;                  // 競技番号       KYOGINO             【主キー】
                paramLaneInf.SUBNO = eLaneInf.SUBNO;                      // 部別番号       SUBNO               【主キー】
                paramLaneInf.ROUNDNO = eLaneInf.ROUNDNO;                  // ラウンド番号   ROUNDNO
                paramLaneInf.KUMINO = eLaneInf.KUMINO;                    // 組番号         KUMINO
                paramLaneInf.LANE = eLaneInf.LANE;                        // レーン         LANE
                // SYUKKETU and KYOGISYANO are copied as given, so each lane assignment keeps the
                // attendance flag and competitor number that its source row held.
                paramLaneInf.SYUKKETU = eLaneInf.SYUKKETU;                // 出欠フラグ     SYUKKETU
                paramLaneInf.KYOGISYANO = eLaneInf.KYOGISYANO;            // 競技者No       KYOGISYANO

                #endregion -- パラメータ設定 --

                #region -- リストに追加 --
                // One parameter per source row means the output count equals the number of rows in
                // m_LaneInfInExcel.
                lstINS0301ParamsData.Add( paramLaneInf );
                #endregion -- リストに追加 --
            }
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     DBの競技進行情報の組情報更新するデータを取得するメソッド </summary>
        /// <param name="lstINS0306ParamsData">
        ///     組情報リストに格納された 「組情報」 を格納したSQL関数の入力パラメータクラスのリスト</param>
        /// -------------------------------------------------------------------------------
        private void ToTBL_KUMIData( ref List<SQL_INS0306Parameters> lstINS0306ParamsData )
        {
            // 組情報.スプレッドリストループ
            foreach (Excel_KumiInf eKumiInf in m_KumiInfInExcel)
            {
                #region -- 初期処理 --

                // 競技進行情報（組情報）SQLインサート用のパラメータ
                SQL_INS0306Parameters paramKumiInf = new SQL_INS0306Parameters();
                #endregion -- 初期処理 --

                #region -- パラメータ設定 --

                // Five columns form the key: the four round key columns plus KUMINO. Each group
                // row therefore shares its first four key values with a round row from
                // ToTBL_ROUNDData.
                paramKumiInf.TAIKAINO = eKumiInf.TAIKAINO;                  // 大会番号       TAIKAINO                【主キー】
                paramKumiInf.KYOGINO = eKumiInf.KYOGINO;                    // 競技番号       KYOGINO                 【主キー】
                paramKumiInf.SUBNO = eKumiInf.SUBNO;                        // 部別番号       SUBNO                   【主キー】
                paramKumiInf.ROUNDNO = eKumiInf.ROUNDNO;                    // ラウンド番号   ROUNDNO                 【主キー】
                paramKumiInf.KUMINO = eKumiInf.KUMINO;                      // 組番号         KUMINO                  【主キー】
                // The start time and call time are copied from KAISIJIKAN and SYOSYUJIKAN without
                // any format conversion.
                paramKumiInf.KAISI = eKumiInf.KAISIJIKAN;                   // 開始時間       KAISI
                paramKumiInf.SYOSYU = eKumiInf.SYOSYUJIKAN;                // 招集時間       SYOSYU  
                paramKumiInf.BASYO = eKumiInf.KYOUGI_BASYOCODE;            // 競技場コード   BASYO 
                paramKumiInf.ROLLCALLFLG = eKumiInf.ROLLCALLFLG;           // 点呼フラグ     ROLLCALLFLG
                paramKumiInf.KYOGIFLG = eKumiInf.KYOGIFLG;                 // 競技フラグ     KYOGIFLG
                paramKumiInf.HOST = eKumiInf.HOST_NAME;                      // ホスト名       HOST

                // TBL_KUMIに挿入されるレーン情報を変更する
                paramKumiInf.STARTTIME = eKumiInf.STARTTIME;                // ケ交換ゾーン   STARTTIME
                // STARTTIME, LAPFLG and KINOUFLG are taken directly from the group row like the
                // other fields, and this method supplies no fallback value for them.
                paramKumiInf.LAPFLG = eKumiInf.LAPFLG;                      //　ラップ計測方法 LAPFLG
                paramKumiInf.KINOUFLG = eKumiInf.KINOUFLG;                  // 電子計時機能　 KINOUFLG

                #endregion -- パラメータ設定 --

                #region -- リストに追加 --
                // Each group row yields exactly one parameter in source order.
                lstINS0306ParamsData.Add( paramKumiInf );
                #endregion -- リストに追加 --
            }
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     DBの競技進行情報のラウンド情報に更新するデータを取得するメソッド </summary>
        /// <param name="lstINS0305ParamsData">
        ///     ラウンド情報リストに格納された 「ラウンド情報」 を格納したSQL関数の入力パラメータクラスのリスト</param>
        /// -------------------------------------------------------------------------------
        private void ToTBL_ROUNDData( 
            ref List<SQL_INS0305Parameters> lstINS0305ParamsData, 
            ref List<SQL_INS0310Parameters> lstINS0310ParamsData )
        {
            // ラウンド情報.スプレッドリストループ
            foreach (Excel_RoundInf eRoundInf in m_RoundInfInExcel)
            {
                #region -- 初期処理 --

                // 競技進行情報（ラウンド情報）SQLインサート用のパラメータ
                SQL_INS0305Parameters paramRoundInf = new SQL_INS0305Parameters();
                // Both the round parameter and its extension are created for every round row, so
                // the two output lists grow together, one entry each per row, and stay
                // index-aligned.
                SQL_INS0310Parameters paramRoundExInf = new SQL_INS0310Parameters();
                #endregion -- 初期処理 --

                #region -- パラメータ設定 --

                // These four key columns are repeated unchanged on the extension parameter below.
                paramRoundInf.TAIKAINO = eRoundInf.TAIKAINO;                // 大会番号     TAIKAINO                【主キー】
                paramRoundInf.KYOGINO = eRoundInf.KYOGINO;                  // 競技番号     KYOGINO                 【主キー】
                paramRoundInf.SUBNO = eRoundInf.SUBNO;                      // 部別番号     SUBNO                   【主キー】
                paramRoundInf.ROUNDNO = eRoundInf.ROUNDNO;                  // ラウンド番号 ROUNDNO                【主キー】
                paramRoundInf.ROUNDMEI = eRoundInf.ROUNDMEI;                // ラウンド名    ROUNDMEI
                // KUMISUU and KUMINONINZUU are copied, not computed from the group rows, so they
                // agree with ToTBL_KUMIData's output only if the source data does.
                paramRoundInf.KUMISUU = eRoundInf.KUMISUU;                  // 組数         KUMISUU         
                paramRoundInf.KUMINONINZUU = eRoundInf.KUMINONINZUU;        // 組の人数     KUMINONINZUU
                paramRoundInf.HIDUKE = eRoundInf.JISSHI_HIDUKE;             // 日付         HIDUKE
                paramRoundInf.KAISI = eRoundInf.KAISIJIKAN;                 // 開始時間     KAISI
                paramRoundInf.SYOSYU = eRoundInf.SYOSYUJIKAN;              // 招集時間     SYOSYU
                paramRoundInf.TYAKUDORI = eRoundInf.TYAKUDORI;             // 着取         TYAKUDORI
                paramRoundInf.PLUS = eRoundInf.PLUS;                      // プラス         PLUS 
                paramRoundInf.BASYO = eRoundInf.KYOUGI_BASYOCODE;         // 競技場コード   BASYO 
                paramRoundInf.TUKAKIROKU = eRoundInf.TUKAKIROKU;           // 通過記録       TUKAKIROKU 
                paramRoundInf.KUMIWAKEFLG = eRoundInf.KUMIWAKEFLG;           // 組振分方法     KUMIWAKEFLG
                paramRoundInf.ROLLCALLFLG = eRoundInf.ROLLCALLFLG;           // 点呼フラグ     ROLLCALLFLG
                paramRoundInf.KYOGIFLG = eRoundInf.KYOGIFLG;                 // 競技フラグ     KYOGIFLG
                paramRoundInf.HOST = eRoundInf.HOST_NAME;                    // ホスト名       HOST

                // KAISILANE is stored through ToString, so the parameter holds its text form,
                // while LANESUU is copied unchanged.
                paramRoundInf.KAISILANE = eRoundInf.KAISILANE.ToString();    //　開始レーン
                paramRoundInf.LANESUU = eRoundInf.LANESUU;                  //　トラック使用レーン数

                #endregion -- パラメータ設定 --

                #region -- リストに追加 --
                // The round parameter is added before its extension is filled; both use the same
                // four-part key.
                lstINS0305ParamsData.Add( paramRoundInf );
                #endregion -- リストに追加 --

                #region -- ラウンド拡張情報パラメータの設定 --
                paramRoundExInf.TAIKAINO = eRoundInf.TAIKAINO;                  // 大会番号     TAIKAINO                【主キー】
                paramRoundExInf.KYOGINO = eRoundInf.KYOGINO;                    // 競技番号     KYOGINO                 【主キー】
                paramRoundExInf.SUBNO = eRoundInf.SUBNO;                        // 部別番号     SUBNO                   【主キー】
                paramRoundExInf.ROUNDNO = eRoundInf.ROUNDNO;                    // ラウンド番号 ROUNDNO                【主キー】
                // Only the English round name carries data from the source row; the remaining
                // extension columns get fixed 0 and empty-string values.
                paramRoundExInf.ROUNDMEI_E = eRoundInf.ROUNDMEI_E;              // ラウンド名(英語) ROUNDMEI_E
                paramRoundExInf.EXTEND1 = 0;
                paramRoundExInf.EXTEND2 = 0;
                paramRoundExInf.EXTEND3 = 0;
                paramRoundExInf.EXTEND4 = 0;
                paramRoundExInf.EXTEND5 = 0;
                paramRoundExInf.EXTEND6 = 0;
                paramRoundExInf.EXTEND7 = string.Empty;
                paramRoundExInf.EXTEND8 = string.Empty;
                paramRoundExInf.EXTEND9 = string.Empty;
                #endregion -- ラウンド拡張情報パラメータの設定 --

                #region -- リストに追加 --
                // This Add runs once per round row, right after the base row's Add, keeping the
                // two round lists aligned.
                lstINS0310ParamsData.Add(paramRoundExInf);
                #endregion -- リストに追加 --
            }
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        ///     DBの物理データを削除する </summary>
        /// -------------------------------------------------------------------------------
        private int Delete()
        {
            // iRet accumulates the integer returned by each delete call. The method returns only
            // the sum, so a caller cannot tell from it which table contributed what.
            int iRet = 0;
            // 競技者情報     TBL_KYOGISYA          
            SQL_DEL0706Parameters paramDEL0706 = new SQL_DEL0706Parameters();
            // Every step filters only by m_TaikaiNo, not by the TAIKAINO carried on rows built by
            // the insert builders. Rows built with a different TAIKAINO fall outside these
            // deletes.
            paramDEL0706.TAIKAINO = m_TaikaiNo;
            // Competitor, competitor-extension, participation and participation-extension rows are
            // removed first, the same group of tables that ToTBL_KYOGISYAData and
            // ToTBL_SANKAKYOGIData fill.
            iRet += CompetitionRegistration.ExecuteSQL_DEL0706( paramDEL0706 );

            // 競技者情報拡張情報    TBL_KYOGISYA_EX       
            SQL_DEL0707Parameters paramDEL0707 = new SQL_DEL0707Parameters();
            paramDEL0707.TAIKAINO = m_TaikaiNo;
            iRet += CompetitionRegistration.ExecuteSQL_DEL0707( paramDEL0707 );

            // 競技者情報_参加競技情報 TBL_KYOGISYA_SANKAKYOGI
            SQL_DEL0708Parameters paramDEL0708 = new SQL_DEL0708Parameters();
            paramDEL0708.TAIKAINO = m_TaikaiNo;
            iRet += CompetitionRegistration.ExecuteSQL_DEL0708( paramDEL0708 );

            // 競技者情報_参加競技情報拡張情報 TBL_KYOGISYA_SANKAKYOGI_EX
            SQL_DEL0311Parameters paramDEL0311 = new SQL_DEL0311Parameters();
            paramDEL0311.TAIKAINO = m_TaikaiNo;
            // This step goes through ProgramOrganization, the alias declared for the
            // CoreGadgets.DataAccess type, while most other steps use CompetitionRegistration.
            iRet += ProgramOrganization.ExecuteSQL_DEL0311( paramDEL0311 );

            // 所属情報			 TBL_SYOZOKU    
            SQL_DEL070aParameters paramDEL070a = new SQL_DEL070aParameters();
            paramDEL070a.TAIKAINO = m_TaikaiNo;
            // The affiliation and affiliation-extension tables are cleared here, the two tables
            // ToTBL_SYOZOKUData fills.
            iRet += CompetitionRegistration.ExecuteSQL_DEL070a( paramDEL070a );

            // 所属情報拡張情報	   TBL_SYOZOKU_EX 
            SQL_DEL070bParameters paramDEL070b = new SQL_DEL070bParameters();
            paramDEL070b.TAIKAINO = m_TaikaiNo;
            iRet += CompetitionRegistration.ExecuteSQL_DEL070b( paramDEL070b );

            // 記録証データ情報   TBL_KISYOHYODATA
            SQL_DEL1906Parameters paramDEL1906 = new SQL_DEL1906Parameters();
            paramDEL1906.TAIKAINO = m_TaikaiNo;
            // Record-certificate data is cleared as well, although GetDBUpdateData builds no rows
            // for it.
            iRet += CompetitionRegistration.ExecuteSQL_DEL1906( paramDEL1906 );

            // 団体戦情報       TBL_TEAM       
            SQL_DEL070fParameters paramDEL070f = new SQL_DEL070fParameters();
            paramDEL070f.TAIKAINO = m_TaikaiNo;
            // TBL_TEAM is cleared by competition number, covering the rows ToTBL_TEAMData numbers
            // from 1 on each call.
            iRet += CompetitionRegistration.ExecuteSQL_DEL070f( paramDEL070f );

            // 競技管理情報       TBL_KOUMOKU_GYOUMU
            SQL_DEL190cParameters paramDEL190c = new SQL_DEL190cParameters();
            paramDEL190c.TAIKAINO = m_TaikaiNo;
            // Management data and scoring-sheet data go through CompetitionManagement rather than
            // CompetitionRegistration.
            iRet += CompetitionManagement.ExecuteSQL_DEL190c( paramDEL190c );

            // スタート兵器情報   TBL_START_BUKI 
            SQL_DEL0710Parameters paramDEL0710 = new SQL_DEL0710Parameters();
            paramDEL0710.TAIKAINO = m_TaikaiNo;
            // Start-device rows are removed by competition number alone, like every other step.
            iRet += CompetitionRegistration.ExecuteSQL_DEL0710( paramDEL0710 );

            // 採点表データ情報   TBL_SAITENDATA 
            SQL_DEL190eParameters paramDEL190e = new SQL_DEL190eParameters();
            paramDEL190e.TAIKAINO = m_TaikaiNo;
            iRet += CompetitionManagement.ExecuteSQL_DEL190e( paramDEL190e );

            // 成績情報           TBL_SEISEKI    
            SQL_DEL070cParameters paramDEL070c = new SQL_DEL070cParameters();
            paramDEL070c.TAIKAINO = m_TaikaiNo;
            // Result rows are the last table cleared, and their returned count is added to the
            // total like the others.
            iRet += CompetitionRegistration.ExecuteSQL_DEL070c( paramDEL070c );

            // The total includes every step's return value, including those from tables that the
            // insert builders never fill.
            return iRet;

        }
    }
}
