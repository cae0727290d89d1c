/*
 * Runs cross-checks on the entries, clubs, rounds and heats read from the Excel sheet, and records
 * each finding on the affected entry. A finding is a line appended to that entry's ERROR_MESSAGE,
 * plus ERROR_KYOUGISHA_VAILDITY for errors or WRNING_KYOUGISHA for warnings. The checks read the
 * class's shared lists (m_EntryInfInExcel, m_ShozokuInfInExcel, m_EntryInfInExcel_DetailInTeam,
 * m_EntryInfInExcel_TeamInf, m_RoundInfInExcel, m_KumiInfInExcel), so those lists must be filled
 * before any check runs. Most checks sort a copy by a grouping key, handle the first record of
 * each group, and collect the whole group with FindAll. Messages only accumulate, so running a
 * check twice adds the same lines twice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 競技別参加競技者一覧EXCEL取込み_データ生成処理
    /// </summary>
    internal partial class DataGenerator : DataGenerator_Base
    {
        #region バリデーションメソッド
        #region 競技者妥当性確認
        /// <summary>
        /// 試合者内の妥当性確認
        /// </summary>
        private void ConfirmVailidtyDuplicatedKyougisha()
        {
            //1件ずつ取得する
            // Sequenceが現在対象のアイテム
            foreach (Excel_EntryInf kgiTarget in m_EntryInfInExcel)
            {
                // Three kinds of rows are compared with different keys. A team header (IS_TEAM)
                // matches on name, club and event. A team member also matches on NUMBER and
                // TEAMMEI. An individual entry also matches on NUMBER and SANKAKYOUGI_SUBNO.
                // Excluding the row's own SEQ keeps a row from matching itself.
                List<Excel_EntryInf> kgiData = null;
                if (kgiTarget.IS_TEAM)
                {
                    kgiData = m_EntryInfInExcel.FindAll(delegate(Excel_EntryInf n) {
                        return
                            n.KYOUGISHAMEI.Equals(kgiTarget.KYOUGISHAMEI)
                            && n.SHOZOKUNO.Equals(kgiTarget.SHOZOKUNO)
                            && n.SANKA_KYOUGINO.Equals(kgiTarget.SANKA_KYOUGINO)
                            && !n.SEQ.Equals(kgiTarget.SEQ);
                    });  // 現在のSequece以外で、名前/所属/参加競技が同一を探索
                }
                else if (kgiTarget.IS_DETAIL_IN_TEAM)
                {
                    kgiData = m_EntryInfInExcel.FindAll(delegate(Excel_EntryInf n) {
                        return
                            n.NUMBER.Equals(kgiTarget.NUMBER)
                            && n.KYOUGISHAMEI.Equals(kgiTarget.KYOUGISHAMEI)
                            && n.SHOZOKUNO.Equals(kgiTarget.SHOZOKUNO)
                            && n.SANKA_KYOUGINO.Equals(kgiTarget.SANKA_KYOUGINO)
                            && n.TEAMMEI.Equals(kgiTarget.TEAMMEI)
                            && !n.SEQ.Equals(kgiTarget.SEQ);
                    });  // 現在のSequece以外で、名前/所属/参加競技が同一を探索
                }
                else
                {
                    kgiData = m_EntryInfInExcel.FindAll(delegate(Excel_EntryInf n) {
                        return
                            n.NUMBER.Equals(kgiTarget.NUMBER)
                            && n.KYOUGISHAMEI.Equals(kgiTarget.KYOUGISHAMEI)
                            && n.SHOZOKUNO.Equals(kgiTarget.SHOZOKUNO)
                            && n.SANKA_KYOUGINO.Equals(kgiTarget.SANKA_KYOUGINO)
                            && n.SANKAKYOUGI_SUBNO.Equals(kgiTarget.SANKAKYOUGI_SUBNO)
                            && !n.SEQ.Equals(kgiTarget.SEQ);
                    });  // 現在のSequece以外で、名前/所属/参加競技が同一を探索                    
                }

                // あったら競技種目エラー
                if (kgiData != null && kgiData.Count > 0)
                {
                    // Both rows of a duplicate pair are reported, because the outer loop visits
                    // each of them. For example, if rows with SEQ 3 and SEQ 7 are identical, row 3
                    // gets a message naming 7 and row 7 gets one naming 3. A row with two
                    // duplicates gets one line per duplicate.
                    foreach (Excel_EntryInf kgiDuplicated in kgiData)
                    {
                        // Team headers get the team message, which shows TEAMMEI where individual
                        // rows show KYOUGISHAMEI.
                        if (kgiTarget.IS_TEAM)
                        {
                            kgiTarget.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_TEAM_DUPLICATED, kgiDuplicated.SEQ, kgiDuplicated.NUMBER, kgiDuplicated.TEAMMEI, kgiDuplicated.SHOZOKUMEI, kgiDuplicated.SHOZOKUMEI_RYAKU, kgiDuplicated.SANKA_KYOUGIMEI));
                        }
                        else
                        {
                            kgiTarget.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_DUPLICATED, kgiDuplicated.SEQ, kgiDuplicated.NUMBER, kgiDuplicated.KYOUGISHAMEI, kgiDuplicated.SHOZOKUMEI, kgiDuplicated.SHOZOKUMEI_RYAKU, kgiDuplicated.SANKA_KYOUGIMEI));
                        }
                        kgiTarget.ERROR_KYOUGISHA_VAILDITY = true;
                    }
                }
            }
        }
        /// <summary>
        /// 所属情報に対し、一つの所属に対して複数の登録地区が発生してないか確認する。
        /// </summary>
        private void ConfirmVailidtyDefShozokuchi()
        {
            //1件ずつ取得する
            foreach (Excel_ShozokuInf eslTargetInf in m_ShozokuInfInExcel)
            { // 現行の所属データを取得
                // For each club record, every entry with that SHOZOKUNO is gathered and their
                // region numbers (SHOZOKUTINO) are compared.
                Excel_EntryInf kgiErrorPoint = null;
                List<Excel_EntryInf> kgiDataByShozokuNo = m_EntryInfInExcel.FindAll(delegate(Excel_EntryInf n) {
                    return n.SHOZOKUNO == eslTargetInf.SHOZOKUNO;
                });
                if (kgiDataByShozokuNo != null && kgiDataByShozokuNo.Count > 0)
                {
                    // The first entry of the group sets the reference region. Any entry that
                    // differs from it marks the whole group, not just the odd ones out. For
                    // example, club 12 with regions 1, 1 and 3 flags all three entries.
                    kgiErrorPoint = kgiDataByShozokuNo.Find(delegate(Excel_EntryInf n) {
                        return (n.SHOZOKUTINO != kgiDataByShozokuNo[0].SHOZOKUTINO); // 先頭行の登録地区で判定
                    });
                    if (kgiErrorPoint != null)
                    {
                        // If two club records share the same SHOZOKUNO, this loop runs for each of
                        // them and the entries receive the message once per club record.
                        foreach (Excel_EntryInf kgiError in kgiDataByShozokuNo)
                        {
                            kgiError.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_SHOZOKUCHINO_MULITI_SHOZOKUNO, kgiError.SEQ, kgiError.NUMBER, kgiError.KYOUGISHAMEI, kgiError.SHOZOKUMEI, kgiError.SHOZOKUMEI_RYAKU, kgiError.SHOZOKU_SHOZOKUCHIMEI));
                            kgiError.ERROR_KYOUGISHA_VAILDITY = true;
                        }
                    }

                }

            }
        }
        /// <summary>
        /// 競技者内のチーム妥当性確認
        /// </summary>
        private void ConfirmValidityForTeam()
        {
            // Only the existence check for team header rows runs from here.
            this.ConfirmVailidtyForTeamExistsTeamInf();
        }
        /// <summary>
        /// チーム競技のチーム所属の設定違いをチェックする
        /// </summary>
        private void ConfirmValidityForTeamExistsShozokuDef()
        {
            // These start values mean the first sorted record always begins a new (team, event)
            // group, unless its event number is -1.
            string strTargetTeamMei = string.Empty;
            int intSankaKyougiNo = -1;
            // 所属に相違があるのを探す
            List<Excel_EntryInf> kgiData = new List<Excel_EntryInf>(m_EntryInfInExcel_DetailInTeam);
            if (kgiData == null) { return; }
            // Sorting by team name and then event number puts each (team, event) pair next to each
            // other, so the check at 136 can skip every row after the first of a pair.
            kgiData.Sort(delegate(Excel_EntryInf cmp1, Excel_EntryInf cmp2) {
                int ret = 0;
                ret = string.Compare(cmp1.TEAMMEI, cmp2.TEAMMEI);
                if (ret != 0) { return ret; }
                return (cmp1.SANKA_KYOUGINO - cmp2.SANKA_KYOUGINO);
            });
            foreach (Excel_EntryInf kgiRelaySankaKyougisha in kgiData)
            {
                if (kgiRelaySankaKyougisha.TEAMMEI.Equals(strTargetTeamMei))
                {
                    if (kgiRelaySankaKyougisha.SANKA_KYOUGINO.Equals(intSankaKyougiNo))
                    {
                        continue;
                    }
                }
                strTargetTeamMei = kgiRelaySankaKyougisha.TEAMMEI;
                intSankaKyougiNo = kgiRelaySankaKyougisha.SANKA_KYOUGINO;

                // 所属が相違してないかチェック
                List<Excel_EntryInf> kgiShozokuForTeam = kgiData.FindAll(delegate(Excel_EntryInf n) {
                    return (
                        n.TEAMMEI.Equals(kgiRelaySankaKyougisha.TEAMMEI) &&
                        n.SANKA_KYOUGINO.Equals(intSankaKyougiNo)
                        );
                });
                if (kgiShozokuForTeam != null)
                {
                    int intShozokuNo = kgiShozokuForTeam[0].SHOZOKUNO; // 取得基準のデータ
                    Excel_EntryInf kgiErrorPoint = kgiShozokuForTeam.Find(delegate(Excel_EntryInf n) {
                        // If any member of the same team and event has a different club number,
                        // every member of that pair is flagged. For example, team A in event 5
                        // with clubs 10, 10 and 11 flags all three members.
                        return (!n.SHOZOKUNO.Equals(intShozokuNo)); // 他のデータにちがいが発生
                    });
                    if (kgiErrorPoint != null)
                    {
                        foreach (Excel_EntryInf kgiShozokuDef in kgiShozokuForTeam)
                        {
                            // The message is written to the entry in m_EntryInfInExcel that has
                            // the same SEQ. If no entry has that SEQ, the row is skipped.
                            Excel_EntryInf kgiError = m_EntryInfInExcel.Find(delegate(Excel_EntryInf n) {
                                return n.SEQ.Equals(kgiShozokuDef.SEQ);
                            });
                            if (kgiError != null)
                            {
                                kgiError.ERROR_MESSAGE.AppendLine(
                                    string.Format(
                                        CS_MSG_ERROR_SHOZOKU_DEF_IN_TEAM
                                        , kgiError.SEQ
                                        , kgiError.NUMBER
                                        , kgiError.KYOUGISHAMEI
                                        , strTargetTeamMei
                                        , kgiError.SANKA_KYOUGIMEI
                                        , kgiError.SHOZOKUMEI
                                        , kgiError.SHOZOKUMEI_RYAKU
                                        )
                                    );
                                kgiError.ERROR_KYOUGISHA_VAILDITY = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// チーム情報があるかチェック
        /// </summary>
        private void ConfirmVailidtyForTeamExistsTeamInf()
        {
            // This uses the same grouping as ConfirmValidityForTeamExistsShozokuDef: a sorted
            // copy, with one pass per (team name, event number) pair.
            string strTargetTeamMei = string.Empty;
            int intSankaKyougiNo = -1;
            List<Excel_EntryInf> kgiData = new List<Excel_EntryInf>(m_EntryInfInExcel_DetailInTeam);
            if (kgiData == null) { return; }
            kgiData.Sort(delegate(Excel_EntryInf cmp1, Excel_EntryInf cmp2) {
                int ret = 0;
                ret = string.Compare(cmp1.TEAMMEI, cmp2.TEAMMEI);
                if (ret != 0) { return ret; }
                return (cmp1.SANKA_KYOUGINO - cmp2.SANKA_KYOUGINO);
            });
            foreach (Excel_EntryInf eslTargetInf in kgiData)
            {
                if (eslTargetInf.TEAMMEI.Equals(strTargetTeamMei))
                {
                    if (eslTargetInf.SANKA_KYOUGINO.Equals(intSankaKyougiNo))
                    {
                        continue;
                    }
                }
                strTargetTeamMei = eslTargetInf.TEAMMEI;
                intSankaKyougiNo = eslTargetInf.SANKA_KYOUGINO;

                // A pair is valid only if m_EntryInfInExcel_TeamInf holds a header row with the
                // same team name and event number.
                Excel_EntryInf ResultCliTeamInf = m_EntryInfInExcel_TeamInf.Find(delegate(Excel_EntryInf n) {
                    return (n.TEAMMEI.Equals(strTargetTeamMei) && n.SANKA_KYOUGINO.Equals(intSankaKyougiNo));
                });
                if ( ResultCliTeamInf == null ) {
                 // 対応するチーム情報がない＝エラー
                    List<Excel_EntryInf> kgiErrorTargets = m_EntryInfInExcel.FindAll(delegate(Excel_EntryInf n) {
                        return (
                            n.IS_DETAIL_IN_TEAM
                            && n.TEAMMEI.Equals(eslTargetInf.TEAMMEI)
                            && n.SHOZOKUMEI.Equals(eslTargetInf.SHOZOKUMEI)
                            && n.SHOZOKUMEI_RYAKU.Equals(eslTargetInf.SHOZOKUMEI_RYAKU)
                            && n.SANKA_KYOUGINO.Equals(eslTargetInf.SANKA_KYOUGINO)
                            );
                    });
                    foreach (Excel_EntryInf item in kgiErrorTargets)
                    {
                        item.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_NOTHING_TEAMINF, item.SEQ, item.NUMBER, item.KYOUGISHAMEI, item.TEAMMEI, item.SANKA_KYOUGIMEI, item.SHOZOKUMEI, item.SHOZOKUMEI_RYAKU));
                        item.ERROR_KYOUGISHA_VAILDITY = true;
                    }
                }
            }
        }
        #endregion 競技者妥当性確認

        #region 番組編成妥当性確認
        /// <summary>
        /// 番組編成の妥当性確認
        /// </summary>
        private void ConfirmValidityBanhen()
        {
            // ラウンド・組・レーンの情報が整合性はあるかチェック
            this.ConfirmVaildityBanhenSettingKumi();
            // The heat check runs first, then the lane check. Both only append messages, so their
            // findings add up on the same entries.
            this.ConfirmVaildityBanhenSettingLane();
        }

        /// <summary>
        /// 番組編成は、ラウンド・組・レーンの３つが揃ってないと不可＝INFO
        /// </summary>
        private void ConfirmRequireBanhen()
        {
            // １行ずつ。
            foreach (Excel_EntryInf eslTargetInf in this.m_EntryInfInExcel)
            {
                // Team members are skipped, so heat placement is judged only on team headers and
                // individual entries.
                if (eslTargetInf.IS_DETAIL_IN_TEAM) { continue; } // チーム競技のチーム配下はスルー

                // When the event kind is not one that takes a heat assignment, and round, heat and
                // lane are all blank, the entry gets a warning. If any of the three is filled in,
                // nothing is recorded.
                if (!IsBanhenTourokuShumoku(this.m_SystemControlKB, eslTargetInf.SANKA_KYOUGI_SHUMOKUKB))
                {
                    // 混成種目は、すべて空であることを確認
                    if (eslTargetInf.SANKAKYOUGI_ROUNDMEI_BASE.Equals(string.Empty)
                        && eslTargetInf.SANKAKYOUGI_KUMINO_BASE.Equals(string.Empty)
                        && eslTargetInf.SANKAKYOUGI_LANENO_BASE.Equals(string.Empty)
                        )
                    {
                        // ERRORにすると弾かれてしまうので、INFOにする。INFOは処理を弾かないが、最終的にWARNINGとしては成立している扱い。
                        eslTargetInf.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_WARNING_SHUMOKUKB, eslTargetInf.SEQ.ToString(), eslTargetInf.NUMBER, eslTargetInf.KYOUGISHAMEI, eslTargetInf.SANKA_KYOUGIMEI));
                        // This sets the warning flag, not ERROR_KYOUGISHA_VAILDITY, so the row is
                        // not rejected.
                        eslTargetInf.WRNING_KYOUGISHA = true;
                    }
                }
                else
                {
                    // 混成種目以外は、ラウンド・組・レーンのいずれかが空時はエラー
                    if (eslTargetInf.SANKAKYOUGI_ROUNDMEI_BASE.Equals(string.Empty)
                        && eslTargetInf.SANKAKYOUGI_KUMINO_BASE.Equals(string.Empty)
                        && eslTargetInf.SANKAKYOUGI_LANENO_BASE.Equals(string.Empty)
                        )
                    {
                        // When all three fields are blank, a combined-event parent row is ignored
                        // and a combined-event child row is an error. Any other row only gets a
                        // warning.
                        if ( ! eslTargetInf.IS_SANKA_KYOUGI_KONSEIKYOUGI_OYA ) {
                            // 親なっていない のものをチェック
                            if (eslTargetInf.IS_SANKA_KYOUGI_KONSEIKYOUGI_KO) {
                                // 混成種目の子供の場合はERROR
                                eslTargetInf.ERROR_MESSAGE.AppendLine(
                                    string.Format(
                                        CS_MSG_ERROR_REQUIRED_BANHENINF,
                                        eslTargetInf.SEQ.ToString(), eslTargetInf.NUMBER, eslTargetInf.KYOUGISHAMEI,
                                        eslTargetInf.SHOZOKUMEI, eslTargetInf.SANKA_KYOUGIMEI,
                                        eslTargetInf.SANKAKYOUGI_ROUNDMEI, eslTargetInf.SANKAKYOUGI_SUBNO.ToString(),
                                        eslTargetInf.SANKAKYOUGI_KUMINO_BASE.PadLeft(3, ' '), eslTargetInf.SANKAKYOUGI_LANENO_BASE.PadLeft(4, ' ')
                                    )
                                );
                                eslTargetInf.ERROR_KYOUGISHA_VAILDITY = true;
                            } else {
                                // ERRORにすると弾かれてしまうので、INFOにする。INFOは処理を弾かないが、最終的にWARNINGとしては成立している扱い。
                                eslTargetInf.ERROR_MESSAGE.AppendLine(
                                    string.Format(
                                        CS_MSG_WARNING_REQUIRED_BANHENINF,
                                        eslTargetInf.SEQ.ToString(), eslTargetInf.NUMBER, eslTargetInf.KYOUGISHAMEI,
                                        eslTargetInf.SHOZOKUMEI, eslTargetInf.SANKA_KYOUGIMEI,
                                        eslTargetInf.SANKAKYOUGI_ROUNDMEI, eslTargetInf.SANKAKYOUGI_SUBNO.ToString(),
                                        eslTargetInf.SANKAKYOUGI_KUMINO_BASE.PadLeft(3, ' '), eslTargetInf.SANKAKYOUGI_LANENO_BASE.PadLeft(4, ' ')
                                    )
                                );
                                eslTargetInf.WRNING_KYOUGISHA = true;
                            }
                        }
                    }
                    else if (eslTargetInf.SANKAKYOUGI_ROUNDMEI_BASE.Equals(string.Empty)
                        || eslTargetInf.SANKAKYOUGI_KUMINO_BASE.Equals(string.Empty)
                        || eslTargetInf.SANKAKYOUGI_LANENO_BASE.Equals(string.Empty)
                        )
                    {
                        eslTargetInf.ERROR_MESSAGE.AppendLine(
                            string.Format(
                                CS_MSG_ERROR_REQUIRED_BANHENINF, eslTargetInf.SEQ.ToString(), eslTargetInf.NUMBER, eslTargetInf.KYOUGISHAMEI
                                , eslTargetInf.SHOZOKUMEI, eslTargetInf.SANKA_KYOUGIMEI
                                , eslTargetInf.SANKAKYOUGI_ROUNDMEI, eslTargetInf.SANKAKYOUGI_SUBNO.ToString()
                                , eslTargetInf.SANKAKYOUGI_KUMINO_BASE.PadLeft(3, ' '), eslTargetInf.SANKAKYOUGI_LANENO_BASE.PadLeft(4, ' '))
                            )
                        ;
                        eslTargetInf.ERROR_KYOUGISHA_VAILDITY = true;
                    }
                }
            }
        }
        /// <summary>
        /// 組情報が編成されているのか。組が1スタートではない＝エラー；組が被ってる＝エラー;ラウンドが0＝エラー
        /// </summary>
        private void ConfirmVaildityBanhenSettingKumi()
        {

            //1件ずつ取得する、ラウンド情報取得
            List<Excel_RoundInf> lstRoundZero = m_RoundInfInExcel.FindAll(delegate(Excel_RoundInf n) {
                // A round with zero or fewer heats (KUMISUU) is an error for every entry placed in
                // that event, round and sub-number.
                return (n.KUMISUU <= 0);
            });
            if (lstRoundZero != null && lstRoundZero.Count > 0)
            {
                // The copy keeps m_RoundInfInExcel in its original order.
                List<Excel_RoundInf> lstRoundInfCopyBySort = new List<Excel_RoundInf>(lstRoundZero);
                lstRoundInfCopyBySort.Sort(delegate(Excel_RoundInf cmp1, Excel_RoundInf cmp2) {
                    int ret = 0;
                    ret = cmp1.KYOGINO - cmp1.KYOGINO;
                    if (ret != 0) { return ret; }
                    ret = cmp1.ROUNDNO - cmp1.ROUNDNO;
                    if (ret != 0) { return ret; }
                    ret = cmp1.SUBNO - cmp1.SUBNO;
                    return ret;
                });
                foreach (Excel_RoundInf eriTarget in lstRoundInfCopyBySort)
                {
                    List<Excel_EntryInf> lstTargetKyougisha = this.m_EntryInfInExcel.FindAll(delegate(Excel_EntryInf n) {
                        return (
                        n.SANKA_KYOUGINO.Equals(eriTarget.KYOGINO)
                        && n.SANKAKYOUGI_ROUNDNO.Equals(eriTarget.ROUNDNO)
                        && n.SANKAKYOUGI_SUBNO.Equals(eriTarget.SUBNO)
                        );
                    });
                    // A round with no heats that no entry refers to produces no message.
                    if (lstTargetKyougisha != null && lstTargetKyougisha.Count > 0)
                    {
                        foreach (Excel_EntryInf kgiTarget in lstTargetKyougisha)
                        {
                            kgiTarget.ERROR_MESSAGE.AppendLine(
                                string.Format(
                                    CS_MSG_ERROR_ROUND_KUMISU_0
                                    , kgiTarget.SEQ.ToString()
                                    , kgiTarget.NUMBER
                                    , kgiTarget.KYOUGISHAMEI
                                    , kgiTarget.SANKA_KYOUGIMEI
                                    , kgiTarget.SHOZOKUMEI
                                )
                            );
                            kgiTarget.ERROR_KYOUGISHA_VAILDITY = true;
                        }
                    }
                }
            }
            // 組情報が存在するラウンドについて
            List<Excel_KumiInf> lstKumiInfCopy = new List<Excel_KumiInf>(m_KumiInfInExcel);
            // The heats are sorted by event, round, sub-number and heat number, so each round's
            // heats form a contiguous run in ascending heat order.
            lstKumiInfCopy.Sort(delegate(Excel_KumiInf cmp1, Excel_KumiInf cmp2) {
                int ret = 0;
                ret = cmp1.KYOGINO - cmp2.KYOGINO;
                if (ret != 0) { return ret; }
                ret = cmp1.ROUNDNO - cmp2.ROUNDNO;
                if (ret != 0) { return ret; }
                ret = cmp1.SUBNO - cmp2.SUBNO;
                if (ret != 0) { return ret; }
                ret = cmp1.KUMINO - cmp2.KUMINO;
                return ret;
            });
            // Starting at 0 means the first record opens a new round, unless its event, round and
            // sub-number are all 0.
            int intKyougiNo = 0;
            int intRoundNo = 0;
            int intSubNo = 0;
            foreach (Excel_KumiInf eriKumiinf in lstKumiInfCopy)
            { // 組数はソートされていっる
                if (eriKumiinf.KYOGINO.Equals(intKyougiNo))
                {
                    if (eriKumiinf.ROUNDNO.Equals(intRoundNo))
                    {
                        if (eriKumiinf.SUBNO.Equals(intSubNo))
                        {
                            continue;
                        }
                    }
                }
                intKyougiNo = eriKumiinf.KYOGINO;
                intRoundNo = eriKumiinf.ROUNDNO;
                intSubNo = eriKumiinf.SUBNO;
                // 自分のラウンド全体を検索
                List<Excel_KumiInf> lstKumiInfForRound = lstKumiInfCopy.FindAll(delegate(Excel_KumiInf n) {
                    return (n.KYOGINO.Equals(intKyougiNo) && n.ROUNDNO.Equals(intRoundNo) && n.SUBNO.Equals(intSubNo));
                });
                if (lstKumiInfForRound == null || lstKumiInfForRound.Count <= 0)
                {
                    break;
                }
                // 検索した情報について、現在のソートコピー、つまり組のみでソート
                List<Excel_KumiInf> lstKumiInfCopyBySort = new List<Excel_KumiInf>(lstKumiInfForRound);
                // After sorting by heat number, index 0 is the round's lowest heat.
                lstKumiInfCopyBySort.Sort(delegate(Excel_KumiInf cmp1, Excel_KumiInf cmp2) {
                    int ret = 0;
                    ret = cmp1.KYOGINO - cmp2.KYOGINO;
                    if (ret != 0) { return ret; }
                    ret = cmp1.ROUNDNO - cmp2.ROUNDNO;
                    if (ret != 0) { return ret; }
                    ret = cmp1.SUBNO - cmp2.SUBNO;
                    if (ret != 0) { return ret; }
                    ret = cmp1.KUMINO - cmp2.KUMINO;
                    if (ret != 0) { return ret; }
                    return ret;
                });

                // 組情報が１スタートかのチェック
                if (!lstKumiInfCopyBySort[0].KUMINO.Equals(1))
                {
                    // 該当ラウンドで参照しているのが万が一いない場合は無視する。
                    List<Excel_EntryInf> lstTargetKyougisha = m_EntryInfInExcel.FindAll(
                        delegate(Excel_EntryInf n) {
                        return (
                            n.SANKA_KYOUGINO.Equals(lstKumiInfCopyBySort[0].KYOGINO)
                            && n.SANKAKYOUGI_ROUNDNO.Equals(lstKumiInfCopyBySort[0].ROUNDNO)
                            && n.SANKAKYOUGI_SUBNO.Equals(lstKumiInfCopyBySort[0].SUBNO)
                            && n.SANKAKYOUGI_KUMINO.Equals(lstKumiInfCopyBySort[0].KUMINO)
                            );
                    });
                    if (lstTargetKyougisha == null || lstTargetKyougisha.Count <= 0)
                    {
                        // If no entry sits in that lowest heat, continue also skips the gap and
                        // duplicate check below for this round.
                        continue;
                    }
                    // 競技者情報にエラーを設定
                    foreach (Excel_EntryInf kgiTarget in lstTargetKyougisha)
                    {
                        kgiTarget.ERROR_MESSAGE.AppendLine(
                            string.Format(
                                CS_MSG_ERROR_KUMINO_START_1
                                , kgiTarget.SEQ.ToString(), kgiTarget.NUMBER, kgiTarget.KYOUGISHAMEI, kgiTarget.SANKA_KYOUGIMEI
                                , kgiTarget.SANKAKYOUGI_ROUNDMEI_BASE, kgiTarget.SANKAKYOUGI_SUBNO.ToString(), kgiTarget.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' ')
                            )
                        );
                        kgiTarget.ERROR_KYOUGISHA_VAILDITY = true;
                    }
                }
                // 組情報が欠落していないか、重複がないかチェック
                int intBeforeTeamNo = -1;
                string strErrorMsg = string.Empty;
                foreach (Excel_KumiInf n in lstKumiInfCopyBySort)
                {
                    if (intBeforeTeamNo < 0)
                    {
                        intBeforeTeamNo = n.KUMINO;
                    }
                    else
                    {
                        // ソートされた情報にて、一つ前と差が１かチェック
                        if ((intBeforeTeamNo + 1).Equals(n.KUMINO))
                        {
                            intBeforeTeamNo = n.KUMINO;
                        }
                        else
                        {

                            // 該当ラウンドで参照している競技者がいるかチェックしてメッセージ出力
                            List<Excel_EntryInf> lstTargetKyougisha = m_EntryInfInExcel.FindAll(
                                delegate(Excel_EntryInf cmp) {
                                // Only entries placed in the out-of-sequence heat are flagged. If
                                // that heat has no entries, nothing is recorded and the previous
                                // heat number is not advanced.
                                return (
                                    cmp.SANKA_KYOUGINO.Equals(n.KYOGINO)
                                    && cmp.SANKAKYOUGI_ROUNDNO.Equals(n.ROUNDNO)
                                    && cmp.SANKAKYOUGI_SUBNO.Equals(n.SUBNO)
                                    && cmp.SANKAKYOUGI_KUMINO.Equals(n.KUMINO)
                                    );
                            });
                            if (lstTargetKyougisha != null && lstTargetKyougisha.Count > 0)
                            {
                                foreach (Excel_EntryInf kgiTarget in lstTargetKyougisha)
                                {
                                    strErrorMsg = string.Format(
                                        CS_MSG_ERROR_KUMINO_HANUKE
                                        , kgiTarget.SEQ.ToString(), kgiTarget.NUMBER, kgiTarget.KYOUGISHAMEI, kgiTarget.SANKA_KYOUGIMEI
                                        , kgiTarget.SANKAKYOUGI_ROUNDMEI_BASE, kgiTarget.SANKAKYOUGI_SUBNO.ToString(), kgiTarget.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' ')
                                    );
                                    // If the number equals the previous one, it is a repeat, and
                                    // the missing-heat message is replaced by the duplicate
                                    // message. With heats 1, 1, 2, the second 1 flags the entries
                                    // in heat 1 as duplicated.
                                    if (intBeforeTeamNo.Equals(n.KUMINO))
                                    {
                                        // 被ってる
                                        strErrorMsg = string.Format(
                                            CS_MSG_ERROR_KUMI_DUPLICATED
                                            , kgiTarget.SEQ.ToString(), kgiTarget.NUMBER, kgiTarget.KYOUGISHAMEI, kgiTarget.SANKA_KYOUGIMEI
                                            , kgiTarget.SANKAKYOUGI_ROUNDMEI_BASE, kgiTarget.SANKAKYOUGI_SUBNO.ToString(), kgiTarget.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' ')
                                        );
                                    }
                                    kgiTarget.ERROR_MESSAGE.AppendLine(strErrorMsg);
                                    kgiTarget.ERROR_KYOUGISHA_VAILDITY = true;
                                }
                                // The previous heat number moves forward only when entries were
                                // flagged. With heats 1, 3, 4 and nobody in heat 3, heat 4 is
                                // still compared against 1 and is reported as well.
                                intBeforeTeamNo = n.KUMINO;
                            }
                        }
                    }
                }
            }
        }
        #endregion 番組編成妥当性確認
        #endregion バリデーションメソッド
    }
}
