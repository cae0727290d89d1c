/*
 * Routes report-output requests to per-report executor classes and builds the combined-event
 * standings data itself when printing. Output logs each request, ChyohyoSelect picks a handler
 * from the function ID, and each handler picks an executor from the report ID, calls ParamSet,
 * then Execute or EXECUTE, and throws on an unmatched ID. For combined events, CyohyoPrinting runs
 * GetMixedTotaleData, SetMixedTotaleData and, when the conditions hold, GetKouninSaikouInf. These
 * share the player, event and record-comment lists held in fields, and the resulting DataSet goes
 * back through Output. Each pass clears or replaces those fields, so passes on one instance
 * overwrite each other's lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using static MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml
{
    /// <summary>
    /// Keeps no state between requests except the combined-event lists below. Each printing pass
    /// clears and refills them, or replaces them outright, before reading them.
    /// </summary>
    public class MakeExcelIFClass
    {
        /// <summary>
        /// Record-comment master rows loaded by GetMixedTotaleData in the order
        /// GetRekidaiCommentMaster returns them. GetRekidaiKirokuComment uses that order to pick
        /// the comment that follows a tied record, so the order matters.
        /// </summary>
        private List<SQL_SEL0643Unit> m_RekidaiKirokuCommentMasterList;

        /// <summary>
        /// One entry per competitor for the current combined event, filled in GetMixedTotaleData.
        /// Each entry's Items list holds one item per event, in mixedSyumokuDataList order. The
        /// list is sorted before SetMixedTotaleData turns it into rows, and the row order follows
        /// that sort.
        /// </summary>
        private List<MixedDataUnit> mixedPlayerDataList = new List<MixedDataUnit>();
        /// <summary>
        /// Events of the current combined event in the order GetMixedEventItems returned them. It
        /// is cleared at the start of each GetMixedTotaleData call, and every player's Items list
        /// is built in this same order.
        /// </summary>
        private List<ItemsDataUnit> mixedSyumokuDataList = new List<ItemsDataUnit>();
        /// <summary>
        /// Past-record rows for the current event, replaced by GetRrekidaiKirokuInf. While it is
        /// still null, GetRekidaiKirokuComment returns false with both outputs empty.
        /// </summary>
        private List<SQL_SELb719Unit> m_RekidaiList;
        /// <summary>
        /// Comment master that GetRekidaiKirokuComment uses to turn comment numbers into names. It
        /// is reloaded at the start of every GetMixedTotaleData call.
        /// </summary>
        private SQL_SEL1206 m_SEL1206Data;
        /// <summary>
        /// Saves the template file for an all-in-one program or result. The flag on MkInfo is
        /// rewritten before ParamSet so the executor receives the template flag. Because MkInfo is
        /// a class instance, the caller's object keeps the changed flag after this returns.
        /// </summary>
        public void AllOutputFileSaved(BaseInfo MkInfo )
        {
            // Program and result requests both end with AllProgramResultTemplate but use different
            // executors. Each branch returns at once so that the program-organization save below
            // does not also run.
            if (MkInfo.prflg == BaseInfo.prFlgItem.AllProgram)
            {
                MiteVio.DRADEBEX.UtilityEfml.Printing.C062301EXECUTE obj = new MiteVio.DRADEBEX.UtilityEfml.Printing.C062301EXECUTE();
                MkInfo.prflg = BaseInfo.prFlgItem.AllProgramResultTemplate;
                obj.ParamSet(MkInfo);
                obj.EXECUTE();
                return;
            }
            if (MkInfo.prflg == BaseInfo.prFlgItem.AllResult)
            {
                MiteVio.DRADEBEX.UtilityEfml.Printing.C062302EXECUTE obj = new MiteVio.DRADEBEX.UtilityEfml.Printing.C062302EXECUTE();
                MkInfo.prflg = BaseInfo.prFlgItem.AllProgramResultTemplate;
                obj.ParamSet(MkInfo);
                obj.EXECUTE();
                return;
            }
            // Every flag other than AllProgram and AllResult reaches this save, including a flag
            // that is already a template flag. This path calls TEMPLATE_FILE_SAVE rather than
            // EXECUTE.
            MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050601EXECUTE _TemplateFileSaveObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050601EXECUTE();
            MkInfo.prflg = BaseInfo.prFlgItem.AllProgramOrganizationTemplate;
            _TemplateFileSaveObj.ParamSet(MkInfo);
            _TemplateFileSaveObj.TEMPLATE_FILE_SAVE();
        }
        /// <summary>
        /// Public entry point: it writes the request log first, then dispatches.
        /// CyohyoPrintingMixedTotale calls it again with a built C120101 request, so that request
        /// is logged and dispatched like any other.
        /// </summary>
        public void Output( BaseInfo MkInfo )
        {
            MkInfo.WriteLog();
            ChyohyoSelect( MkInfo );
        }
        private void ChyohyoSelect( BaseInfo MkInfo )
        {

            // Runs before every dispatch, including the re-entrant call made for combined totals.
            // Any report therefore starts after the profile has been read once more.
            MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.ReadProfileByKyogikai();

            // First-level switch on the function ID. Each case hands off to a handler that
            // switches on the report ID. An ID with no case throws, with Source naming the entry
            // point.
            switch ( MkInfo.GetKinoID )
            {
                case BaseInfo.KinoItem.Master: // マスター管理
                    this.CyohyoMaster( MkInfo );
                    break;
                case BaseInfo.KinoItem.Competition: // 競技管理
                    this.CyohyoCompetition( MkInfo );
                    break;
                case BaseInfo.KinoItem.ProgramOrganization: // 番組編成
                    this.CyohyoProgramOrganization( MkInfo );
                    break;
                case BaseInfo.KinoItem.ResultRegistration: // 結果編成
                    this.CyohyoResultRegistration( MkInfo );
                    break;
                case BaseInfo.KinoItem.RollCall: // ロールコール
                    this.CyohyoRollCall( MkInfo );
                    break;
                // Printing has five routes. Four report IDs go to dedicated single-report
                // handlers, and every other printing ID goes to CyohyoPrinting, which works
                // through a list of events.
                case BaseInfo.KinoItem.Printing: // プリンティング
                    if (MkInfo.GetCyohyoID == BaseInfo.Cyohyo.C062501)
                    {
                        CyohyoPrintingLaneShingai(MkInfo);
                    }
                    else if (MkInfo.GetCyohyoID == BaseInfo.Cyohyo.C062502)
                    {
                        CyohyoPrintingYC(MkInfo);
                    }
                    else if (MkInfo.GetCyohyoID == BaseInfo.Cyohyo.C062503)
                    {
                        CyohyoPrintingP(MkInfo);
                    }
                    else if (MkInfo.GetCyohyoID == BaseInfo.Cyohyo.C062401 || MkInfo.GetCyohyoID == BaseInfo.Cyohyo.C062402)
                    {
                        CyohyoPrintingSyozoku(MkInfo);
                    }
                    else
                    {
                        this.CyohyoPrinting(MkInfo);
                    }
                    break;
                case BaseInfo.KinoItem.Anemometry: // 風力
                    this.CyohyoAnemometry( MkInfo );
                    break;
                case BaseInfo.KinoItem.Condition: // コンディション
                    this.CyohyoCondition( MkInfo );
                    break;
                case BaseInfo.KinoItem.MixedTotal: // 混成集計
                    this.CyohyoMixedTotal( MkInfo );
                    break;
                case BaseInfo.KinoItem.TimeraceTotal: // タイムレース集計
                    this.CyohyoTimeraceTotal( MkInfo );
                    break;
                case BaseInfo.KinoItem.OppositionTotal: // 対抗戦集計
                    this.CyohyoOppositionTotal( MkInfo );
                    break;
                case BaseInfo.KinoItem.FinalList:   // 決勝一覧
                    this.CyohyoFinalList(MkInfo);
                    break;
                default:
                    // The message carries the unmatched function ID, so the log shows exactly what
                    // was requested.
                    throw new Exception("帳票を機能ごとに分類する機能IDとして判別できないものが指定されました。" +
                        "機能ID：" + MkInfo.GetKinoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.Output(BaseInfo MkInfo)"
                    };
            }
        }
        /// <summary>
        /// マスター管理の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoMaster( BaseInfo MkInfo )
        {
            // Each case creates a new executor and hands it the request through ParamSet. Execute
            // takes no arguments, so ParamSet has to run first. An ID without a case throws with
            // this method as Source.
            switch ( MkInfo.GetCyohyoID )
            {
                case BaseInfo.Cyohyo.C020101: // 年度別[学校規模]
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020101EXECUTE _C020101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020101EXECUTE();
                    _C020101EXECUTEObj.ParamSet( MkInfo );
                    _C020101EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020102: // 地域[学校規模]
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020102EXECUTE _C020102EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020102EXECUTE();
                    _C020102EXECUTEObj.ParamSet( MkInfo );
                    _C020102EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020103: // 競技会[学校規模]
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020103EXECUTE _C020103EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020103EXECUTE();
                    _C020103EXECUTEObj.ParamSet( MkInfo );
                    _C020103EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020104: // 学校規模一覧
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020104EXECUTE _C020104EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020104EXECUTE();
                    _C020104EXECUTEObj.ParamSet( MkInfo );
                    _C020104EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020201: // 学校規模別集計（総合系）
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020201EXECUTE _C020201EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020201EXECUTE();
                    _C020201EXECUTEObj.ParamSet( MkInfo );
                    _C020201EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020301: // 学校規模別集計（対校系）
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020301EXECUTE _C020301EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020301EXECUTE();
                    _C020301EXECUTEObj.ParamSet( MkInfo );
                    _C020301EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020401: // フロアレース（競技場／体育館）使用申請書
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020401EXECUTE _C020401EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020401EXECUTE();
                    _C020401EXECUTEObj.ParamSet( MkInfo );
                    _C020401EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020501: // 申込者一覧（申込データ）
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020501EXECUTE _C020501EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020501EXECUTE();
                    _C020501EXECUTEObj.ParamSet( MkInfo );
                    _C020501EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020601: // 申込者一覧（申込者所属別一覧）
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020601EXECUTE _C020601EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020601EXECUTE();
                    _C020601EXECUTEObj.ParamSet( MkInfo );
                    _C020601EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C020701: // 得点一覧
                    MiteVio.DRADEBEX.UtilityEfml.Master.C020701EXECUTE _C020701EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Master.C020701EXECUTE();
                    _C020701EXECUTEObj.ParamSet( MkInfo );
                    _C020701EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("マスター管理の帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoMaster(BaseInfo MkInfo)"
                    };
            }
        }
        /// <summary>
        /// 競技管理管理の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoCompetition( BaseInfo MkInfo )
        {
            // Same pattern as the master reports: a new executor per call, ParamSet with the
            // unchanged request, then Execute. An unlisted report ID throws.
            switch ( MkInfo.GetCyohyoID )
            {
                case BaseInfo.Cyohyo.C040101: // 競技役員一覧
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040101EXECUTE _C040101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040101EXECUTE();
                    _C040101EXECUTEObj.ParamSet( MkInfo );
                    _C040101EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040201: // 競技者エントリー一覧
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040201EXECUTE _C040201EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040201EXECUTE();
                    _C040201EXECUTEObj.ParamSet( MkInfo );
                    _C040201EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040202: // 競技者エントリー状況一覧
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040202EXECUTE _C040202EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040202EXECUTE();
                    _C040202EXECUTEObj.ParamSet( MkInfo );
                    _C040202EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040301: // 種目別集計
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040301EXECUTE _C040301EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040301EXECUTE();
                    _C040301EXECUTEObj.ParamSet( MkInfo );
                    _C040301EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040401: // 開催区分/種目別集計
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040401EXECUTE _C040401EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040401EXECUTE();
                    _C040401EXECUTEObj.ParamSet( MkInfo );
                    _C040401EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040402: // 開催区分/学校種別集計
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040402EXECUTE _C040402EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040402EXECUTE();
                    _C040402EXECUTEObj.ParamSet( MkInfo );
                    _C040402EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040403: // 開催区分/学校規模/種目別集計表
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040403EXECUTE _C040403EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040403EXECUTE();
                    _C040403EXECUTEObj.ParamSet( MkInfo );
                    _C040403EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040501: // 予定競技者数報告集計
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040501EXECUTE _C040501EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040501EXECUTE();
                    _C040501EXECUTEObj.ParamSet( MkInfo );
                    _C040501EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040502: // 学校用原簿
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040502EXECUTE _C040502EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040502EXECUTE();
                    _C040502EXECUTEObj.ParamSet( MkInfo );
                    _C040502EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040503: // 学校別得点集計表（エントリー段階用）
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040503EXECUTE _C040503EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040503EXECUTE();
                    _C040503EXECUTEObj.ParamSet( MkInfo );
                    _C040503EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040601: // 参加料集計表
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040601EXECUTE _C040601EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040601EXECUTE();
                    _C040601EXECUTEObj.ParamSet( MkInfo );
                    _C040601EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040602: // 参加料集計表（種別なし）
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040602EXECUTE _C040602EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040602EXECUTE();
                    _C040602EXECUTEObj.ParamSet( MkInfo );
                    _C040602EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C040901: // 学校情報一覧
                    MiteVio.DRADEBEX.UtilityEfml.Competition.C040901EXECUTE _C040901EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Competition.C040901EXECUTE();
                    _C040901EXECUTEObj.ParamSet( MkInfo );
                    _C040901EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("競技管理の帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoCompetition(BaseInfo MkInfo)"
                    };
            }
        }
        /// <summary>
        /// 番組編成の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoProgramOrganization( BaseInfo MkInfo )
        {
            // Program-organization reports follow the same create, ParamSet, Execute pattern.
            // Several cases carry no description, but they dispatch exactly like the rest.
            switch ( MkInfo.GetCyohyoID )
            {
                case BaseInfo.Cyohyo.C050101: // 競技役員一覧
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050101EXECUTE _C050101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050101EXECUTE();
                    _C050101EXECUTEObj.ParamSet( MkInfo );
                    _C050101EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050201: // 決勝一覧
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050201EXECUTE _C050201EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050201EXECUTE();
                    _C050201EXECUTEObj.ParamSet( MkInfo );
                    _C050201EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050202: // 決勝一覧（混成競技適用）
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050202EXECUTE _C050202EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050202EXECUTE();
                    _C050202EXECUTEObj.ParamSet( MkInfo );
                    _C050202EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050301: // 進行表
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050301EXECUTE _C050301EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050301EXECUTE();
                    _C050301EXECUTEObj.ParamSet( MkInfo );
                    _C050301EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050303: // 作戦報告書  0.1.9
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050303EXECUTE _C050303EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050303EXECUTE();
                    _C050303EXECUTEObj.ParamSet( MkInfo );
                    _C050303EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050401:
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050401EXECUTE _C050401EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050401EXECUTE();
                    _C050401EXECUTEObj.ParamSet( MkInfo );
                    _C050401EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050402:
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050402EXECUTE _C050402EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050402EXECUTE();
                    _C050402EXECUTEObj.ParamSet( MkInfo );
                    _C050402EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050501:
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050501EXECUTE _C050501EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050501EXECUTE();
                    _C050501EXECUTEObj.ParamSet( MkInfo );
                    _C050501EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050503: //トラック編成表  0.1.9
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050503EXECUTE _C050503EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050503EXECUTE();
                    _C050503EXECUTEObj.ParamSet(MkInfo);
                    _C050503EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C050701:
                    MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050701EXECUTE _C050701EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization.C050701EXECUTE();
                    _C050701EXECUTEObj.ParamSet( MkInfo );
                    _C050701EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("番組編成の帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoProgramOrganization(BaseInfo MkInfo)"
                    };
            }
        }
        /// <summary>
        /// 結果編成の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoResultRegistration( BaseInfo MkInfo )
        {
            // Result-registration reports use the same pattern. Any ID not listed ends in the
            // exception from the default case.
            switch ( MkInfo.GetCyohyoID )
            {
                case BaseInfo.Cyohyo.C090101: // 計測得点差し込みリスト
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090101EXECUTE _C090101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090101EXECUTE();
                    _C090101EXECUTEObj.ParamSet( MkInfo );
                    _C090101EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090102: // 計測基準記録表
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090102EXECUTE _C090102EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090102EXECUTE();
                    _C090102EXECUTEObj.ParamSet( MkInfo );
                    _C090102EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090111: // 混成記録計測基準記録表
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090111EXECUTE _C090111EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090111EXECUTE();
                    _C090111EXECUTEObj.ParamSet( MkInfo );
                    _C090111EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090112: // 混成記録得点入力チェック表
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090112EXECUTE _C090112EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090112EXECUTE();
                    _C090112EXECUTEObj.ParamSet( MkInfo );
                    _C090112EXECUTEObj.Execute();
                    break;
                // Two report IDs share one executor. It receives MkInfo unchanged, so it can still
                // read which of the two IDs was asked for.
                case BaseInfo.Cyohyo.C090201:
                case BaseInfo.Cyohyo.C090202:
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090202EXECUTE _C090202EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090202EXECUTE();
                    _C090202EXECUTEObj.ParamSet( MkInfo );
                    _C090202EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090301: // 録取予定表
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090301EXECUTE _C090301EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090301EXECUTE();
                    _C090301EXECUTEObj.ParamSet( MkInfo );
                    _C090301EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090302: // 計測得点差し込みリスト（混成競技）
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090302EXECUTE _C090302EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090302EXECUTE();
                    _C090302EXECUTEObj.ParamSet( MkInfo );
                    _C090302EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090305: // 個人得点一覧表（陸上競技用）
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090305EXECUTE _C090305EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090305EXECUTE();
                    _C090305EXECUTEObj.ParamSet( MkInfo );
                    _C090305EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090401: // 記録一覧
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090401EXECUTE _C090401EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090401EXECUTE();
                    _C090401EXECUTEObj.ParamSet( MkInfo );
                    _C090401EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090402:// 混成競技記録一覧
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090402EXECUTE _C090402EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090402EXECUTE();
                    _C090402EXECUTEObj.ParamSet( MkInfo );
                    _C090402EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090405: // 予選記録一覧
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090405EXECUTE _C090405EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090405EXECUTE();
                    _C090405EXECUTEObj.ParamSet( MkInfo );
                    _C090405EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090501: // 混成競技計測得点一覧
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090501EXECUTE _C090501EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090501EXECUTE();
                    _C090501EXECUTEObj.ParamSet( MkInfo );
                    _C090501EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090502: // 共通記録一覧
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090502EXECUTE _C090502EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090502EXECUTE();
                    _C090502EXECUTEObj.ParamSet( MkInfo );
                    _C090502EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090503: // チームランキング一覧
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090503EXECUTE _C090503EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090503EXECUTE();
                    _C090503EXECUTEObj.ParamSet( MkInfo );
                    _C090503EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090504: // チームランキング（学校単位）
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090504EXECUTE _C090504EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090504EXECUTE();
                    _C090504EXECUTEObj.ParamSet( MkInfo );
                    _C090504EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090511: // チームランキング（混成競技）
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090511EXECUTE _C090511EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090511EXECUTE();
                    _C090511EXECUTEObj.ParamSet( MkInfo );
                    _C090511EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090601: // 個人得点一覧
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090601EXECUTE _C090601EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090601EXECUTE();
                    _C090601EXECUTEObj.ParamSet( MkInfo );
                    _C090601EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090602:
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090602EXECUTE _C090602EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090602EXECUTE();
                    _C090602EXECUTEObj.ParamSet( MkInfo );
                    _C090602EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090701: // 記録集2
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090701EXECUTE _C090701EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090701EXECUTE();
                    _C090701EXECUTEObj.ParamSet( MkInfo );
                    _C090701EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090702: // 記録集3
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090702EXECUTE _C090702EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090702EXECUTE();
                    _C090702EXECUTEObj.ParamSet( MkInfo );
                    _C090702EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C090703: // 記録集4
                    MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090703EXECUTE _C090703EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.C090703EXECUTE();
                    _C090703EXECUTEObj.ParamSet( MkInfo );
                    _C090703EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("結果登録の帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoResultRegistration(BaseInfo MkInfo)"
                    };
            }
        }
        /// <summary>
        /// ロールコールの帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoRollCall( BaseInfo MkInfo )
        {
            // Roll-call reports: three IDs, each with its own executor. Any other ID throws.
            switch ( MkInfo.GetCyohyoID )
            {
                case BaseInfo.Cyohyo.C080101: // 募集受付（招集）一覧表
                    MiteVio.DRADEBEX.UtilityEfml.RollCall.C080101EXECUTE _C080101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.RollCall.C080101EXECUTE();
                    _C080101EXECUTEObj.ParamSet( MkInfo );
                    _C080101EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C080102: // 招集場別招集一覧表
                    MiteVio.DRADEBEX.UtilityEfml.RollCall.C080102EXECUTE _C080102EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.RollCall.C080102EXECUTE();
                    _C080102EXECUTEObj.ParamSet( MkInfo );
                    _C080102EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C080103: // 欠場一覧
                    MiteVio.DRADEBEX.UtilityEfml.RollCall.C080103EXECUTE _C080103EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.RollCall.C080103EXECUTE();
                    _C080103EXECUTEObj.ParamSet( MkInfo );
                    _C080103EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("ロールコールの帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoRollCall(BaseInfo MkInfo)"
                    };
            }
        }
        /// <summary>
        /// Casts the request to Printing.C06Parameter, so only a request of that type works here;
        /// any other BaseInfo throws InvalidCastException. Each entry of the event list prints its
        /// own report through CyohyoExecute in the requested output form.
        /// </summary>
        private void CyohyoPrinting(BaseInfo MkInfo)
        {
            Printing.C06Parameter c06Param = (Printing.C06Parameter)MkInfo;
            List<Printing.ParamKyogi> ParamKyogiList = c06Param.GetKyogiList();
            // The pause is used only for direct printing of more than one event. A single event,
            // or any output mode other than PrintOnly, runs without delay.
            bool isSleep = false;
            if(ParamKyogiList.Count > 1 && c06Param.prflg == BaseInfo.prFlgItem.PrintOnly)
            {
                isSleep = true;
            }
            // Holds the KYOGINO of the last event whose combined totals were printed. Because it
            // starts at 0, an entry numbered 0 at the head of the list does not trigger the
            // totals.
            int cmpTaikaino=0;
            for (int i = 0; i < ParamKyogiList.Count; i++)
            {
                // The 3-second pause falls between events, never before the first one. Three
                // events printed directly therefore wait twice, six seconds in total.
                if (i != 0)
                {
                    if (isSleep)
                    {
                        System.Threading.Thread.Sleep(3000);
                    }    
                }
                // Combined totals print once for each run of consecutive entries with the same
                // KYOGINO, before that entry's own report. For example, KYOGINO 5, 5, 7 with a
                // positive kind prints totals for 5, both reports for 5, then totals for 7 and its
                // report. A 5 appearing again after the 7 would print the totals for 5 a second
                // time.
                if (0 < ParamKyogiList[i].MixedTotaleFlgKind 
                    && cmpTaikaino != ParamKyogiList[i].KYOGINO)
                {
                    CyohyoPrintingMixedTotale(ParamKyogiList[i], c06Param.prflg);
                    cmpTaikaino = ParamKyogiList[i].KYOGINO;
                }
                // Runs for every entry, including one whose combined totals were printed just
                // before it.
                ParamKyogiList[i].CyohyoExecute(c06Param.OutputForm);
            }
        }
        /// <summary>
        /// Builds the combined-event standings for one event and sends them through Output as a
        /// C120101 request, with SUBNO 0 and the reissue and revision flags off. The print flag is
        /// passed through unchanged.
        /// </summary>
        private void CyohyoPrintingMixedTotale(Printing.ParamKyogi pramKyogi, BaseInfo.prFlgItem printFlg)
        {
            DataSet datSetTgt = new DataSet();
            MixedTotal.C120101 c120101Obj = new MixedTotal.C120101();

            // Order matters here. GetMixedTotaleData fills the player and event fields that
            // SetMixedTotaleData reads, and both calls must use the same layout kind.
            GetMixedTotaleData(pramKyogi.TAIKAINO, pramKyogi.KYOGINO, pramKyogi.MixedTotaleFlgKind);
            SetMixedTotaleData(datSetTgt, pramKyogi.TAIKAINO, pramKyogi.KYOGINO, pramKyogi.MixedTotaleFlgKind);

            c120101Obj.TAIKAINO = pramKyogi.TAIKAINO;
            c120101Obj.KYOGINO = pramKyogi.KYOGINO;
            c120101Obj.SUBNO = 0;
            c120101Obj.SAIHAKKOU = false;
            c120101Obj.KAITEI = false;
            c120101Obj.prflg = printFlg;
            c120101Obj.ResultSet = datSetTgt;
            c120101Obj.PRINTTYPE = 0;

            // PRINTTYPE becomes 7 only for layout kind 3 while the JPNToENG table has entries. In
            // every other case it stays 0.
            if (MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.JPNToENG.Count > 0 && pramKyogi.MixedTotaleFlgKind == 3)
            {
                c120101Obj.PRINTTYPE = 7;
            }

            c120101Obj.KirokuTani = pramKyogi.KirokuTaniKind;

            //総合プログラムだった場合
            if (!string.IsNullOrEmpty(pramKyogi.AllProgramResultFileName))
            {
                // The file name and save path are copied only when an all-in-one file name is set.
                // Otherwise the new object keeps whatever values it was created with.
                c120101Obj.AllProgramResultFileName = pramKyogi.AllProgramResultFileName;
                c120101Obj.AllProgramResultSavePath = pramKyogi.AllProgramResultOutputPath;
            }

            // Re-enters the public Output, so the built request is logged and then dispatched by
            // its own function and report ID.
            Output(c120101Obj);
        }
        private void GetMixedTotaleData(int taikaiNo, int KyogiNo, int LayoutKind)
        {
            // Reloaded on every call, so comment names come from the current master.
            m_SEL1206Data = MixedTotaleDataAccessHelper.GetCommentMaster();

            //データ初期化
            if (m_RekidaiKirokuCommentMasterList == null)
            {
                // The list is created on first use and cleared on later calls, so master rows
                // never pile up across events.
                m_RekidaiKirokuCommentMasterList = new List<SQL_SEL0643Unit>();
            }
            else
            {
                m_RekidaiKirokuCommentMasterList.Clear();
            }

            // Rows are kept in the order returned. GetRekidaiKirokuComment finds the next comment
            // by position in this list.
            SQL_SEL0643Unit[]  test = MixedTotaleDataAccessHelper.GetRekidaiCommentMaster(  );
            foreach (SQL_SEL0643Unit unit in test)
            {
                m_RekidaiKirokuCommentMasterList.Add(unit);
            }
            //<<<242273 'ADD START 2007/02/19
            //試合名取得

            SQL_SEL1202Unit[] result2 = MixedTotaleDataAccessHelper.GetMixedEventItems(taikaiNo, KyogiNo);

            //取得個数分繰り返し
            mixedSyumokuDataList.Clear();
            // In layout 3 the short English event name is used first, then the full English name.
            // The original name stays only when both English names are empty.
            foreach (SQL_SEL1202Unit unit in result2)
            {
                if (LayoutKind == 3)
                {
                    if (!string.IsNullOrEmpty(unit.SYUMOKUMEI_RYAKU_E))
                    {
                        unit.SYUMOKUMEI = unit.SYUMOKUMEI_RYAKU_E;
                    }
                    else if (!string.IsNullOrEmpty(unit.SYUMOKUMEI_E))
                    {
                        unit.SYUMOKUMEI = unit.SYUMOKUMEI_E;
                    }
                }
                mixedSyumokuDataList.Add(new ItemsDataUnit(unit));
            }
            //>>>242273 'ADD END 2007/02/19


            //選手情報の取得
            mixedPlayerDataList.Clear();
            SQL_SEL1205Unit[] rPlayerDataSetA = MixedTotaleDataAccessHelper.GetPlayers(taikaiNo, KyogiNo);

            // In layout 3 the English name overwrites the kana field, so any later code that reads
            // KYOGISYAKANA gets English text in that layout.
            foreach (SQL_SEL1205Unit unit in rPlayerDataSetA)
            {
                if (LayoutKind == 3)
                {
                    if (!string.IsNullOrEmpty(unit.KYOGISYAMEI_E))
                    {
                        unit.KYOGISYAKANA = unit.KYOGISYAMEI_E;
                    }

                    if (!string.IsNullOrEmpty(unit.SYOZOKUMEI_E))
                    {
                        unit.SYOZOKUMEI = unit.SYOZOKUMEI_E;
                    }

                    // When the region field is empty it becomes COUNTRY, which may itself be
                    // empty. When both are set they are joined with a full-width space.
                    if (string.IsNullOrEmpty(unit.KOJINSYOZOKUTIMEI))
                    {
                        unit.KOJINSYOZOKUTIMEI = unit.COUNTRY;
                    }
                    else if (!string.IsNullOrEmpty(unit.COUNTRY))
                    {
                        unit.KOJINSYOZOKUTIMEI = unit.KOJINSYOZOKUTIMEI + "　" + unit.COUNTRY;
                    }
                }
                mixedPlayerDataList.Add(new MixedDataUnit(unit));
            }


            // Players from this second query are added only if their KYOGISYANO is not already in
            // the list. A competitor returned by both queries therefore appears once, with the
            // first query's data.
            SQL_SEL120cUnit[] rPlayerDataSetB = MixedTotaleDataAccessHelper.GetNotRegistPlayers(taikaiNo, KyogiNo);

            foreach (SQL_SEL120cUnit player in rPlayerDataSetB)
            {
                if (!mixedPlayerDataList.Exists(delegate(MixedDataUnit u) { return u.KYOGISYANO == player.KYOGISYANO; }))
                {
                    if (LayoutKind == 3)
                    {
                        if (!string.IsNullOrEmpty(player.KYOGISYAMEI_E))
                        {
                            player.KYOGISYAKANA = player.KYOGISYAMEI_E;
                        }

                        if (!string.IsNullOrEmpty(player.SYOZOKUMEI_E))
                        {
                            player.SYOZOKUMEI = player.SYOZOKUMEI_E;
                        }

                        if (string.IsNullOrEmpty(player.KOJINSYOZOKUTIMEI))
                        {
                            player.KOJINSYOZOKUTIMEI = player.COUNTRY;
                        }
                        else if (!string.IsNullOrEmpty(player.COUNTRY))
                        {
                            // For this second query, region and country are joined with a middle
                            // dot rather than the full-width space used above.
                            player.KOJINSYOZOKUTIMEI = player.KOJINSYOZOKUTIMEI + "・" + player.COUNTRY;
                        }
                    }
                    mixedPlayerDataList.Add(new MixedDataUnit(player));
                }
            }
            SQL_SEL1212Unit[] getData = null;
            // Fetches one event's records per query and matches them to players by KYOGISYANO.
            // Every player's Items therefore follows mixedSyumokuDataList order, and item i refers
            // to the same event for every player.
            foreach (ItemsDataUnit syumokuInfo in mixedSyumokuDataList)
            {
                getData = MixedTotaleDataAccessHelper.GetIndividualPlayerRecord(taikaiNo, KyogiNo, syumokuInfo.SYUMOKUNO);

                foreach (MixedDataUnit player in mixedPlayerDataList)
                {
                    SQL_SEL1212Unit u = Array.Find<SQL_SEL1212Unit>(getData, delegate(SQL_SEL1212Unit record) { return record.KYOGISYANO == player.KYOGISYANO; });
                    if (u == null)
                    {
                        // No record for this player in this event, so a placeholder is added:
                        // KIROKU -1, KIROKUFLG "3", attendance 0, and int.MinValue for the score
                        // and score flag. The -1 later stops GetKouninSaikouInf from looking up a
                        // record comment for that player.
                        MixedItemDataUnit unit = new MixedItemDataUnit();
                        unit.SYUMOKUNO = syumokuInfo.SYUMOKUNO;
                        unit.KAZE = string.Empty;
                        unit.KIROKU = -1;
                        unit.KIROKUFLG = "3";
                        unit.SYUKKETU = 0;
                        unit.TOKUTEN = int.MinValue;
                        unit.TOKUTENFLG = int.MinValue;
                        unit.RCOMMENT = string.Empty;
                        unit.COMMENTRYAKU = string.Empty;

                        player.Items.Add(unit);
                    }
                    else
                    {
                        player.Items.Add(new MixedItemDataUnit(syumokuInfo.SYUMOKUNO, u));
                    }
                }
            }

            //混成競技の代表成績に欠場する可能性があるか
            int Kesson = 0;

            // Sets each player's attendance from the first event only. It then clears the total
            // when any event is marked absent, or when no event has a record, a positive score or
            // an attendance code above 2.
            foreach (MixedDataUnit player in mixedPlayerDataList)
            {
                Kesson = 0;
                // Reads Items[0], so at least one event is required. With no events every Items
                // list is empty and this index throws.
                MixedItemDataUnit HyoujiKiroku = player.Items[0];
                if ((HyoujiKiroku.SYUMOKUNO >= 0) && (HyoujiKiroku.SYUKKETU == GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code))
                {
                    Kesson  ++;
                }

                player.SYUKKETU = Kesson > 0 ? GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code : GenericCodeMap.GroupOf("Attendance").GetValue("Presence").Code;

                Kesson = 0;

                int countedItems = 0;

                foreach (MixedItemDataUnit itemInfo in player.Items)
                {
                    if ((itemInfo.SYUMOKUNO >= 0) && (itemInfo.SYUKKETU == GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code))
                    {
                        Kesson ++;
                    }

                    // An item counts when it has a positive record, a positive score or an
                    // attendance code above 2. A player with no counted item ends with no total.
                    if ((itemInfo.KIROKU > 0) || (itemInfo.TOKUTEN > 0) || (itemInfo.SYUKKETU > 2))
                    {
                        countedItems ++;
                    }

                }

                // int.MinValue marks "no total", and the result comparer sorts it after scored
                // players. For example, scores of 800, 0 and one absence give int.MinValue even
                // though 800 was scored.
                player.TOKUTEN = ((Kesson > 0) || (countedItems == 0)) ? int.MinValue : player.TOKUTEN;
            }

            // Layout 1 orders players by program number; every other layout orders them by result.
            if (LayoutKind == 1)
            {
                mixedPlayerDataList.Sort(new Comparison<MixedDataUnit>(CompareMixedDataProgram));
            }
            else
            {
                mixedPlayerDataList.Sort(new Comparison<MixedDataUnit>(CompareMixedDataUnit));
            }
        }


        /// <summary>
        /// Program order: NUMBER1 compared with culture-sensitive String.Compare, then NUMBER2,
        /// then KYOGISYANO. For example, ("A",3) sorts before ("A", no number), and two ("A",3)
        /// entries fall back to competitor number.
        /// </summary>
        private int CompareMixedDataProgram(MixedDataUnit x, MixedDataUnit y)
        {
            int ret = String.Compare(x.NUMBER1, y.NUMBER1);
            if (ret != 0)
            { return ret; }

            // int.MinValue becomes int.MaxValue so a missing number sorts last. Between two real
            // numbers, the sign of their difference decides the order.
            int xNumber2 = (x.NUMBER2 == int.MinValue) ? int.MaxValue : x.NUMBER2;
            int yNumber2 = (y.NUMBER2 == int.MinValue) ? int.MaxValue : y.NUMBER2;
            ret =  xNumber2 - yNumber2;
            if (ret != 0)
            { return ret; }
            ret = x.KYOGISYANO - y.KYOGISYANO;
            if (ret != 0)
            { return ret; }
            return ret;
        }
        /// <summary>
        /// Result order, where each key is used only when all earlier keys tie: absent players
        /// last; rank, with 0 or below last; players with a total before those without; OPENFLG
        /// ascending; higher total first; the event-by-event tally; the program-number keys;
        /// competitor number.
        /// </summary>
        private int CompareMixedDataUnit(MixedDataUnit x, MixedDataUnit y)
        {
            int ret;
            // The absence code becomes int.MaxValue so absent players sort after every other
            // attendance value.
            int xSyukketu = (x.SYUKKETU == GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code) ? int.MaxValue : x.SYUKKETU;
            int ySyukketu = (y.SYUKKETU == GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code) ? int.MaxValue : y.SYUKKETU;
            ret = xSyukketu - ySyukketu;
            if(ret != 0)
            { return ret; }

            // A rank of 0 or less counts as unranked and goes to the end. For example, ranks 2 and
            // 0 give 2 - int.MaxValue, which is negative, so rank 2 comes first.
            int xJyuni = (x.JYUNI <= 0) ? int.MaxValue : x.JYUNI;
            int yJyuni = (y.JYUNI <= 0) ? int.MaxValue : y.JYUNI;
            ret = xJyuni - yJyuni;
            if(ret != 0)
            { return ret; }

            // 得点ありを申請なしより上位であると見なす
            int xTokuten = (x.TOKUTEN == int.MinValue) ? int.MaxValue : 0;
            // Only "has a total" versus "has none" is compared here; actual totals are compared
            // further down.
            int yTokuten = (y.TOKUTEN == int.MinValue) ? int.MaxValue : 0;
            ret = xTokuten - yTokuten;
            if(ret != 0)
            { return ret; }

            ret = x.OPENFLG - y.OPENFLG;
            if(ret != 0)
            { return ret; }

            // 得点が大きい方が上位
            xTokuten = (x.TOKUTEN < 0) ? 0 : x.TOKUTEN;
            yTokuten = (y.TOKUTEN < 0) ? 0 : y.TOKUTEN;
            ret = yTokuten - xTokuten;
            if(ret != 0)
            { return ret; }

            // Reached only when totals are equal. The tally's sign is returned unchanged, so a
            // positive tally places x after y.
            ret = CompareWinCount(x.Items, y.Items);
            if(ret != 0)
            { return ret; }

            ret = String.Compare(x.NUMBER1, y.NUMBER1);
            if(ret != 0)
            { return ret; }

            xJyuni = (x.NUMBER2 == int.MinValue) ? int.MaxValue : x.NUMBER2;
            yJyuni = (y.NUMBER2 == int.MinValue) ? int.MaxValue : y.NUMBER2;
            ret = xJyuni - yJyuni;
            if(ret != 0)
            { return ret; }

            ret = x.KYOGISYANO - y.KYOGISYANO;
            return ret;
        }
        /// <summary>
        /// Walks both item lists together, adding 1 when x outscores y in an event and subtracting
        /// 1 when y outscores x, with int.MinValue counted as 0. For example, x 900/700/800 against
        /// y 850/750/800 gives +1 -1 +0 = 0. Lists of different lengths return 0, a tie.
        /// </summary>
        private int CompareWinCount(
            List<MixedItemDataUnit> x,
            List<MixedItemDataUnit> y)
        {

            if(x.Count != y.Count)
            {
                return 0;
            }

            int ret = 0;

            int xTokuten = 0;
            int yTokuten = 0;

            for(int i=0; i<x.Count; i++)
            {
                xTokuten = (x[i].TOKUTEN == int.MinValue) ? 0 : x[i].TOKUTEN;
                yTokuten = (y[i].TOKUTEN == int.MinValue) ? 0 : y[i].TOKUTEN;

                // 得点が大きい方が上位
                if(xTokuten > yTokuten)
                {
                    ret++;
                }
                else if(xTokuten < yTokuten)
                {
                    ret--;
                }
            }

            return ret;
        }
        /// <summary>
        /// Turns the sorted player list into two tables: one row per player, and one row per player
        /// and event. Both go into the DataSet. For layouts other than 1 that have exactly one
        /// long-jump event, the wind-assisted record tables are added as well.
        /// </summary>
        private void SetMixedTotaleData(DataSet dstParamOutPutData, int taikaiNo, int KyogiNo, int LayoutKind)
        {
            System.Data.DataTable dtbKyougiSyaInf = null;       // データテーブル（競技者情報）
            System.Data.DataTable dtbKobetuInf = null;          // データテーブル（個別情報）
            dtbKyougiSyaInf = GetKyogisyaInfSchema();           // データテーブル（競技者情報）の取得
            dtbKobetuInf = GetKobetuInfSchema();           // データテーブル（個別情報）の取得

            int iKessonCode = GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code;

            int syumokuIndex = 0;

            // Both structs are reused for every player. Fields assigned only inside the layout
            // checks are never set in layout 1 and stay at their defaults.
            CyohyoKyogisya chkChouhyouObj = new CyohyoKyogisya();
            CyohyoKobetu chkChouhyouKobetsuObj = new CyohyoKobetu();

            foreach (MixedDataUnit data in mixedPlayerDataList)
            {
                // Stores the code from JyuniCov rather than the raw rank; see that method for the
                // special values.
                chkChouhyouObj.JYUNI = JyuniCov(data);

                // The two parts are joined with no separator: NUMBER1 "A" and NUMBER2 12 give
                // "A12".
                chkChouhyouObj.NUMBER = data.NUMBER1 + data.NUMBER2.ToString();
                chkChouhyouObj.KYOGISYANO = data.KYOGISYANO;
                chkChouhyouObj.KYOGISYAMEI = data.KYOGISYAMEI;
                chkChouhyouObj.KYOGISYAKANA = data.KYOGISYAKANA;
                chkChouhyouObj.SYOZOKUMEI = data.SYOZOKUMEI;
                chkChouhyouObj.SYOZOKUTIMEI = data.KOJINSYOZOKUTIMEI;

                //得点欄に空白を出力するため int.Min とする
                chkChouhyouObj.TOKUTEN = int.MinValue;

                // Layout 1 leaves the score at int.MinValue and the comment unset. Other layouts
                // copy the player's total and comment.
                if (LayoutKind != 1)
                {
                    chkChouhyouObj.TOKUTEN = data.TOKUTEN;
                    chkChouhyouObj.COMMENT = data.RCOMMENT;
                }
                chkChouhyouObj.KYOGISYANO = data.KYOGISYANO;
                chkChouhyouObj.SEINEN = data.SEINEN;
                chkChouhyouObj.GAKUNEN = data.GAKUNEN;
                chkChouhyouObj.SHIKAKU_KIROKU = data.SHIKAKU_KIROKU;

                chkChouhyouObj.SYUKKETU = data.SYUKKETU;

                AddKyogisyaRow(chkChouhyouObj, dtbKyougiSyaInf);
                foreach (MixedItemDataUnit unit in data.Items)
                {
                    // Looks up the event by number to get its category, record category and name;
                    // an item whose event is not in the list is skipped. Items are built from this
                    // same list, so normally every item matches.
                    syumokuIndex = mixedSyumokuDataList.FindIndex(delegate(ItemsDataUnit syumokuInfo) { return syumokuInfo.SYUMOKUNO == unit.SYUMOKUNO; });
                    if (0 <= syumokuIndex)
                    {
                        chkChouhyouKobetsuObj.KYOGISYANO = data.KYOGISYANO;
                        if (LayoutKind != 1)
                        {
                            chkChouhyouKobetsuObj.KAZE = unit.KAZE;
                            chkChouhyouKobetsuObj.KIROKU = unit.KIROKU;
                            chkChouhyouKobetsuObj.KIROKUFLG = unit.KIROKUFLG;
                            chkChouhyouKobetsuObj.KIROKUKUBUN = mixedSyumokuDataList[syumokuIndex].KIROKUKUBUN;
                            // The event score text is blank when the record is zero or below,
                            // which covers the -1 placeholder. Otherwise the stored score is
                            // written as text.
                            if (unit.KIROKU <= 0)
                            {
                                chkChouhyouKobetsuObj.TOKUTEN = string.Empty;
                            }
                            else
                            {
                                chkChouhyouKobetsuObj.TOKUTEN = unit.TOKUTEN.ToString();
                            }
                            chkChouhyouKobetsuObj.SYUKKETU = unit.SYUKKETU;
                        }
                        chkChouhyouKobetsuObj.SYUMOKUNO = unit.SYUMOKUNO;
                        chkChouhyouKobetsuObj.SYUMOKUKUBUN = mixedSyumokuDataList[syumokuIndex].SYUMOKUKUBUN;
                        chkChouhyouKobetsuObj.SYUMOKUMEI = mixedSyumokuDataList[syumokuIndex].SYUMOKUMEI;
                        AddKobetuInfRow(chkChouhyouKobetsuObj, dtbKobetuInf);
                    }
                }
            }
            // Added in this order, so the competitor table comes before the per-event table.
            dstParamOutPutData.Tables.Add(dtbKyougiSyaInf);
            dstParamOutPutData.Tables.Add(dtbKobetuInf);

            // Counts the long-jump events. The wind-assisted tables are built only when exactly
            // one exists, because GetKouninShumokubetsuInf works on the first long-jump event it
            // finds.
            if (LayoutKind != 1)
            {
                int intimumCount = 0;
                for (int i = 0; i < mixedSyumokuDataList.Count(); i++)
                {
                    //走幅跳
                    if (mixedSyumokuDataList[i].SYUMOKUKUBUN ==
                        ((GenericCodeValue)AthleticEventMap.GetValue(
                            "JumpOfLength")).Code)
                    {
                        intimumCount++;
                    }
                }
                if (intimumCount == 1)
                {
                    GetKouninSaikouInf(dstParamOutPutData, taikaiNo, KyogiNo, LayoutKind);
                }
            }
        }

        /// <summary>
        /// 順位のデータをコード化するメソッド
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        private int JyuniCov(MixedDataUnit player)
        {

            // 得点・順位と合わせてエントリー状況を確認する
            // 得点なしが同点扱いにならないための修正
            if (player.OPENFLG == 1)
            {
                // Checked in this order. OPENFLG 1 with score 0, int.MinValue or int.MaxValue
                // gives int.MaxValue-1. OPENFLG 1 otherwise gives int.MaxValue-3. An absent player
                // gives int.MaxValue. A rank of 0, int.MinValue or int.MaxValue gives
                // int.MaxValue-2. Anything else is returned as the rank.
                if (player.TOKUTEN == 0 || player.TOKUTEN == int.MinValue || player.TOKUTEN == int.MaxValue)
                {
                    return int.MaxValue - 1;
                }
            }

            // 参加なし
            if (player.OPENFLG == 1)
            {
                // Reached only with OPENFLG 1 and a real score, so such players never reach the
                // absence or rank checks.
                return int.MaxValue - 3;
            }

            // 本種目に出場しないが原簿登録されている欠場中の選手かの判定
            if (GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code == player.SYUKKETU)
            {
                // OPENFLG is never 1 at this point because both earlier checks return for it.
                // Either branch returns int.MaxValue.
                if (player.OPENFLG == 1)
                {
                    return int.MaxValue;
                }
                else
                {
                    return int.MaxValue;

                }
            }

            // 得点なしまたは棄権者かの判定
            if (player.JYUNI == 0 || player.JYUNI == int.MinValue || player.JYUNI == int.MaxValue)
            {
                return int.MaxValue - 2;
            }

            // For example, a present player with rank 3 and OPENFLG 0 returns 3.
            return player.JYUNI;
        }

        #region "テーブルのスキーマ出力処理"

        /// <summary>
        /// DataColumnCollection.Add(string) creates string columns, so every value written to these
        /// tables is stored as text and read back with Convert.
        /// </summary>
        private System.Data.DataTable GetKyogisyaInfSchema()
        {
            // データテーブル（競技者情報）作成
            DataTable dtbKyougisyaInf = new DataTable
            {
                Columns = { "JYUNI", "NUMBER", "KYOGISYANO", "KYOGISYAMEI", "GAKUNEN", "SEINEN", "KYOGISYAKANA", "SYOZOKUMEI", "SYOZOKUTIMEI", "TOKUTEN", "COMMENT", "SHIKAKU_KIROKU", "SYOZOKUKANA", "SYUKKETU" }
            };

            // Column names must match the keys used in AddKyogisyaRow; a misspelt key throws when
            // the row is filled.
            return dtbKyougisyaInf;
        }

        private System.Data.DataTable GetKobetuInfSchema()
        {
            // データテーブル（個別情報）作成
            DataTable dtbKobetuInf = new DataTable
            {
                Columns = { "KYOGISYANO", "SYUMOKUNO", "SYUMOKUMEI", "KIROKU", "KAZE", "TOKUTEN", "SYUMOKUKUBUN", "KIROKUKUBUN", "KIROKUFLG", "SYUKKETU" }
            };

            return dtbKobetuInf;
        }
        #endregion

        #region "個人データ作成追加個人データ作成メソッド"

        /// <summary>
        /// 競技者データ作成
        /// </summary>
        /// <param name="chkParamChouhyouObj"></param>
        /// <param name="dtbParamKyougisha"></param>
        private void AddKyogisyaRow(CyohyoKyogisya chkParamChouhyouObj, DataTable dtbParamKyougisha)
        {
            // Writes twelve of the fourteen columns; SYOZOKUKANA and SYUKKETU stay DBNull in every
            // row.
            System.Data.DataRow kyogisyaRow = dtbParamKyougisha.NewRow();
            kyogisyaRow["JYUNI"] = chkParamChouhyouObj.JYUNI;
            kyogisyaRow["NUMBER"] = chkParamChouhyouObj.NUMBER;
            kyogisyaRow["KYOGISYANO"] = chkParamChouhyouObj.KYOGISYANO;
            kyogisyaRow["KYOGISYAMEI"] = chkParamChouhyouObj.KYOGISYAMEI;
            kyogisyaRow["GAKUNEN"] = chkParamChouhyouObj.GAKUNEN;
            kyogisyaRow["SEINEN"] = chkParamChouhyouObj.SEINEN;
            kyogisyaRow["KYOGISYAKANA"] = chkParamChouhyouObj.KYOGISYAKANA;
            kyogisyaRow["SYOZOKUMEI"] = chkParamChouhyouObj.SYOZOKUMEI;
            kyogisyaRow["SYOZOKUTIMEI"] = chkParamChouhyouObj.SYOZOKUTIMEI;
            kyogisyaRow["TOKUTEN"] = chkParamChouhyouObj.TOKUTEN;
            kyogisyaRow["COMMENT"] = chkParamChouhyouObj.COMMENT;
            kyogisyaRow["SHIKAKU_KIROKU"] = chkParamChouhyouObj.SHIKAKU_KIROKU;

            dtbParamKyougisha.Rows.Add(kyogisyaRow);
        }

        /// <summary>
        /// 個別のデータ作成
        /// </summary>
        /// <param name="chkParamChouhyouObj"></param>
        /// <param name="dtbParamKobetsuInf"></param>
        private void AddKobetuInfRow(CyohyoKobetu chkParamChouhyouObj, DataTable dtbParamKobetsuInf)
        {
            // Writes every column of the per-event schema. Numbers become text in the string
            // columns.
            System.Data.DataRow kobetuInfRow = dtbParamKobetsuInf.NewRow();
            kobetuInfRow["KYOGISYANO"] = chkParamChouhyouObj.KYOGISYANO;
            kobetuInfRow["SYUMOKUNO"] = chkParamChouhyouObj.SYUMOKUNO;
            kobetuInfRow["SYUMOKUMEI"] = chkParamChouhyouObj.SYUMOKUMEI;
            kobetuInfRow["KIROKU"] = chkParamChouhyouObj.KIROKU;
            kobetuInfRow["KAZE"] = chkParamChouhyouObj.KAZE;
            kobetuInfRow["TOKUTEN"] = chkParamChouhyouObj.TOKUTEN;
            kobetuInfRow["SYUMOKUKUBUN"] = chkParamChouhyouObj.SYUMOKUKUBUN;
            kobetuInfRow["KIROKUKUBUN"] = chkParamChouhyouObj.KIROKUKUBUN;
            kobetuInfRow["KIROKUFLG"] = chkParamChouhyouObj.KIROKUFLG;
            kobetuInfRow["SYUKKETU"] = chkParamChouhyouObj.SYUKKETU;

            dtbParamKobetsuInf.Rows.Add(kobetuInfRow);
        }

        /// <summary>
        /// 高校選手権参考記録作成
        /// </summary>
        /// <param name="dstParamOutPutData"></param>
        /// <param name="taikaiNo"></param>
        /// <param name="kyogiNo"></param>
        /// <param name="LayoutKind"></param>
        private void GetKouninSaikouInf(DataSet dstParamOutPutData, int taikaiNo, int kyogiNo, int LayoutKind)
        {
            // Builds two more tables. The first lists competitors whose average wind exceeded the
            // limit; the second holds, for each of them, the first long-jump trial that brings the
            // average within the limit. It then recomputes each such competitor's total with that
            // trial's score and looks up record comments.
            DataTable dtbKouninKyogisyaInf = null;
            DataTable dtbKouninKyogisyaKobetuInf = null;

            bool isKouninDataMake = false;

            //高校選手権認定記録作成用

            //高校選手権認定記録に足り得る個別情報
            dtbKouninKyogisyaKobetuInf = GetKouninShumokubetuInfSchema();
            //高校選手権認定記録競技者情報
            dtbKouninKyogisyaInf = GetKouninKyogishaInfSchema();

            // Fills the competitor table. Its rows start with KOUNINKIROKU_FLAG true and TOKUTEN
            // 0.
            GetSankouKirokuTargetInf(dtbKouninKyogisyaInf, LayoutKind);

            foreach (DataRow rowKyogisyaInf in dtbKouninKyogisyaInf.Rows)
            {
                // AVEKAZE_COUNT is read back from text. It is at least 1 here, because a row is
                // added only when the average exceeded 2.0, and that needs at least one counted
                // event.
                isKouninDataMake = GetKouninShumokubetsuInf(
                    Convert.ToInt32(rowKyogisyaInf["KYOGISYANO"]),
                    Convert.ToDecimal(rowKyogisyaInf["TRACKWINDY_SUM_KAZE"]),
                    Convert.ToInt32(rowKyogisyaInf["AVEKAZE_COUNT"]),
                    taikaiNo,
                    kyogiNo,
                    dtbKouninKyogisyaKobetuInf);


                // Overwrites the flag with whether a qualifying trial was found; false means no
                // trial kept the average within 2.0.
                rowKyogisyaInf.BeginEdit();
                rowKyogisyaInf["KOUNINKIROKU_FLAG"] = isKouninDataMake;
                rowKyogisyaInf.EndEdit();
            }
            // Past records are loaded after the trial search and before the totals, because
            // GetRekidaiKirokuComment reads m_RekidaiList.
            GetRrekidaiKirokuInf(taikaiNo, kyogiNo);


            int index = 0;
            bool isComp = false;
            int tokutenSumValue = 0;
            //高校選手権認定記録の競技者情報分回す
            foreach (DataRow kyogisyaTargetData in dtbKouninKyogisyaInf.Rows)
            {
                //競技者情報分回す
                int kyogisyanoTargetValue = Convert.ToInt32(kyogisyaTargetData["KYOGISYANO"]);
                int removeSyumokuValue = 0;
                int baseTokutenValue = 0;
                // Takes this competitor's first per-event row, which is the substituted long-jump
                // trial. If there is none, the event number and base score stay 0.
                foreach (DataRow kobetsuTargetData in dtbKouninKyogisyaKobetuInf.Rows)
                {
                    if (Convert.ToInt32(kobetsuTargetData["KYOGISYANO"]) == kyogisyanoTargetValue)
                    {
                        removeSyumokuValue
                            = Convert.ToInt32(kobetsuTargetData["SYUMOKUNO"]);
                        baseTokutenValue
                            = Convert.ToInt32(kobetsuTargetData["TOKUTEN"]);
                        break;
                    }
                }
                // Matches the competitor back to the sorted player list to reach their per-event
                // items. A competitor who is not found keeps TOKUTEN 0 and gets no comment.
                index = this.mixedPlayerDataList.FindIndex(delegate(MixedDataUnit unit) { return unit.KYOGISYANO == kyogisyanoTargetValue; });

                if (0 <= index)
                {
                    tokutenSumValue = baseTokutenValue;
                    isComp = false;
                    // Total = substituted trial score + scores of every other event, skipping
                    // int.MinValue; the long-jump item itself is left out by event number. For
                    // example, a base of 720 with other events at 800, 650 and 900 gives 3070.
                    for (int i = 0; i < this.mixedPlayerDataList[index].Items.Count; i++)
                    {
                        if (removeSyumokuValue != this.mixedPlayerDataList[index].Items[i].SYUMOKUNO
                            && this.mixedPlayerDataList[index].Items[i].TOKUTEN != int.MinValue)
                        {
                            tokutenSumValue
                                += (this.mixedPlayerDataList[index].Items[i].TOKUTEN);
                        }
                        // Any negative record, such as the -1 placeholder for a missing result,
                        // marks the competitor as incomplete, and no record comment is looked up.
                        if (this.mixedPlayerDataList[index].Items[i].KIROKU < 0)
                        {
                            isComp = true;
                        }
                    }

                    //得点データ
                    kyogisyaTargetData["TOKUTEN"] = tokutenSumValue;

                    if (!isComp)
                    {
                        string Rcomment_no = string.Empty;
                        string Rcomment_mei = string.Empty;

                        // Only the comment names go into the table; the string of comment numbers
                        // is not stored.
                        GetRekidaiKirokuComment(Convert.ToDecimal(tokutenSumValue), ref Rcomment_no, ref Rcomment_mei);

                        kyogisyaTargetData["REKIDAI_COMMENT"] = Rcomment_mei;
                    }
                }
            }

            //個別情報を作成/
            dstParamOutPutData.Tables.Add(dtbKouninKyogisyaInf);
            // These two tables follow the main ones, so the DataSet holds four tables when this
            // method runs and two otherwise.
            dstParamOutPutData.Tables.Add(dtbKouninKyogisyaKobetuInf);
        }

        private void GetSankouKirokuTargetInf(DataTable dtbParamKouninKyougishaInf, int LayoutKind)
        {
            // Adds one row per competitor who is not absent, has a positive rank, has at least one
            // event with a positive record or score, has a long-jump event, and whose rounded
            // average wind is above 2.0.
            foreach (MixedDataUnit kyogisyaInfo in this.mixedPlayerDataList)
            {
                if (kyogisyaInfo.SYUKKETU != GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code
                    && 0 < kyogisyaInfo.JYUNI)
                {
                    int kirokuData = 0;
                    foreach (MixedItemDataUnit kobetukyogisyaInfo in kyogisyaInfo.Items)
                    {
                        if (0 < kobetukyogisyaInfo.KIROKU
                            || 0 < kobetukyogisyaInfo.TOKUTEN)
                        {
                            kirokuData = 1;
                            break;
                        }
                    }

                    if (kirokuData == 1)
                    {
                        System.Data.DataRow[] DRows = null;
                        // The select on KYOGISYANO keeps a competitor from getting a second row.
                        DRows = dtbParamKouninKyougishaInf.Select(
                            "KYOGISYANO = " + kyogisyaInfo.KYOGISYANO);

                        if (DRows.Length <= 0)
                        {
                            //対象風力グリッド数
                            int intTargetWindGridcount = 0;
                            //風力平均
                            decimal dcmAveKazeValue = 0;
                            //風力平均の分母
                            int intTargetAveKazeGridCount = 0;
                            //トラック風力平均
                            decimal dcmTrackAveKazeValue = 0;

                            int index = 0;

                            // Collects winds from wind-affected track events and from long jump,
                            // but only for events the competitor attended with a positive record
                            // and a non-zero score. The average uses all of these winds. The
                            // separate track sum leaves out the long-jump wind so that another
                            // jump trial can be swapped in later.
                            foreach (MixedItemDataUnit kobetuKyogiInf in kyogisyaInfo.Items)
                            {
                                index = mixedSyumokuDataList.FindIndex(delegate(ItemsDataUnit syumokuInfo) { return syumokuInfo.SYUMOKUNO == kobetuKyogiInf.SYUMOKUNO; });

                                if (0 <= index)
                                {
                                    // Long-jump items are counted whether or not they have a
                                    // record. This count only decides whether the competitor is
                                    // considered at all.
                                    if (mixedSyumokuDataList[index].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                                    {
                                        intTargetWindGridcount++;
                                    }
                                    if (kobetuKyogiInf.SYUKKETU != GenericCodeMap.GroupOf("Attendance").GetValue("Absence").Code
                                        && kobetuKyogiInf.KIROKU > 0 && 0 != kobetuKyogiInf.TOKUTEN)
                                    {
                                        if (mixedSyumokuDataList[index].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code ||
                                            mixedSyumokuDataList[index].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                                        {
                                            // To_Decimal returns -1 for a missing or unparseable
                                            // wind. Such a wind is left out of the sums but still
                                            // counted in the divisor.
                                            if (-1 != To_Decimal(kobetuKyogiInf.KAZE))
                                            {
                                                dcmAveKazeValue += To_Decimal(kobetuKyogiInf.KAZE);
                                            }
                                            if (mixedSyumokuDataList[index].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code
                                                && -1 != To_Decimal(kobetuKyogiInf.KAZE))
                                            {
                                                dcmTrackAveKazeValue += To_Decimal(kobetuKyogiInf.KAZE);
                                            }
                                            intTargetAveKazeGridCount ++;
                                        }

                                    }
                                }
                            }

                            // Competitors with no long-jump event are skipped even when their wind
                            // average is high.
                            if (0 < intTargetWindGridcount)
                            {
                                //高校選手権認定記録に足り得る競技者か
                                CyohyoKyogisya chouhyouObj = new CyohyoKyogisya();

                                chouhyouObj.KYOGISYAKANA = kyogisyaInfo.KYOGISYAKANA;
                                chouhyouObj.KYOGISYAMEI = kyogisyaInfo.KYOGISYAMEI;
                                if (LayoutKind == 3)
                                {
                                    // In layout 3 the kana field holds the English name when one
                                    // exists, so the name cell gets two lines: that field, a CRLF,
                                    // then the stored name.
                                    chouhyouObj.KYOGISYAMEI = kyogisyaInfo.KYOGISYAKANA + "\r\n" + kyogisyaInfo.KYOGISYAMEI;
                                }
                                chouhyouObj.KYOGISYANO = kyogisyaInfo.KYOGISYANO;
                                chouhyouObj.NUMBER = kyogisyaInfo.NUMBER1 + kyogisyaInfo.NUMBER2.ToString();

                                // Divides only when something was counted. For example, track
                                // winds 1.8 and 2.6 plus a long jump at 2.2 sum to 6.6, giving an
                                // average of 2.2 and a track-only sum of 4.4.
                                if (0 < intTargetAveKazeGridCount)
                                {
                                    dcmAveKazeValue = dcmAveKazeValue / intTargetAveKazeGridCount;
                                }
                                // Rounds the average up to the next tenth before comparing: (2.2 +
                                // 0.09) × 10 = 22.9, truncated to 22, gives 2.2, which is above
                                // 2.0, so the row is added. An exact 2.0 becomes 20.9 → 20 → 2.0
                                // and gets no row; 2.01 becomes 2.1 and gets one.
                                if (0 <= dcmAveKazeValue
                                    && Math.Truncate((dcmAveKazeValue + (decimal)0.09) * 10) / 10 > 2.0m)
                                {
                                    AddKouninKyogishaInfRow(
                                        intTargetAveKazeGridCount,
                                        dcmAveKazeValue,
                                        dcmTrackAveKazeValue,
                                        chouhyouObj,
                                        dtbParamKouninKyougishaInf);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Stores the count, average and track-only wind sum as text; GetKouninSaikouInf reads the
        /// count and the track sum back for the trial search. TOKUTEN comes from a new struct, so
        /// it is 0 until the recomputed total replaces it.
        /// </summary>
        private void AddKouninKyogishaInfRow(
            int intParamTargetAveKazeCount,
            decimal dcmPalamAveKaze,
            decimal dcmPalamKazeSumOfTrack,
            CyohyoKyogisya chkParamChouhyouObj,
            DataTable dtbParamKouninInf)
        {
            // 個別競技情報行追加
            System.Data.DataRow kyogisyaRow = dtbParamKouninInf.NewRow();
            kyogisyaRow["NUMBER"] = chkParamChouhyouObj.NUMBER;
            kyogisyaRow["KYOGISYANO"] = chkParamChouhyouObj.KYOGISYANO;
            kyogisyaRow["KYOGISYAMEI"] = chkParamChouhyouObj.KYOGISYAMEI;
            kyogisyaRow["KYOGISYAKANA"] = chkParamChouhyouObj.KYOGISYAKANA;
            kyogisyaRow["TOKUTEN"] = chkParamChouhyouObj.TOKUTEN;
            kyogisyaRow["AVEKAZE_COUNT"] = intParamTargetAveKazeCount;
            kyogisyaRow["AVERAGE_KAZE"] = dcmPalamAveKaze;
            kyogisyaRow["TRACKWINDY_SUM_KAZE"] = dcmPalamKazeSumOfTrack;
            kyogisyaRow["KOUNINKIROKU_FLAG"] = true;

            dtbParamKouninInf.Rows.Add(kyogisyaRow);
        }

        //202280 『ADD START 2007/03/05 【テスト内―バグ】 高校認定記録 種目別個別追加
        private int AddKouninShumokubetuInfRow(CyohyoKobetu chkParamChouhyouObj, DataTable dtbParamKouninInf)
        {
            // Returns the table's row count after the add.
            int intRetval = -1;
            System.Data.DataRow kobetuInfRow = dtbParamKouninInf.NewRow();
            kobetuInfRow["KYOGISYANO"] = chkParamChouhyouObj.KYOGISYANO;
            kobetuInfRow["SYUMOKUNO"] = chkParamChouhyouObj.SYUMOKUNO;
            kobetuInfRow["SYUMOKUMEI"] = chkParamChouhyouObj.SYUMOKUMEI;
            kobetuInfRow["KIROKU"] = chkParamChouhyouObj.KIROKU;
            kobetuInfRow["KAZE"] = chkParamChouhyouObj.KAZE;
            kobetuInfRow["TOKUTEN"] = chkParamChouhyouObj.TOKUTEN;
            kobetuInfRow["SYUMOKUKUBUN"] = chkParamChouhyouObj.SYUMOKUKUBUN;
            kobetuInfRow["KIROKUKUBUN"] = chkParamChouhyouObj.KIROKUKUBUN;
            kobetuInfRow["KIROKUFLG"] = chkParamChouhyouObj.KIROKUFLG;
            kobetuInfRow["SYUKKETU"] = chkParamChouhyouObj.SYUKKETU;

            dtbParamKouninInf.Rows.Add(kobetuInfRow);
            intRetval = dtbParamKouninInf.Rows.Count;
            return intRetval;
        }

        /// <summary>
        /// Parses the text from To_Char with decimal.TryParse under the current culture. Null,
        /// DBNull and unparseable text all give -1, so a real value of -1 looks the same as a
        /// missing one.
        /// </summary>
        private decimal To_Decimal(object Value)
        {
            try
            {
                string strValue = To_Char(Value);
                decimal dValue = 0;
                if (decimal.TryParse(strValue, out dValue))
                    return dValue;
                else
                    return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Null and DBNull become the empty string, which To_Decimal then fails to parse and maps
        /// to -1.
        /// </summary>
        private string To_Char(object Value)
        {
            try
            {
                if (Value == null || Value == DBNull.Value)
                    return "";

                return Value.ToString();
            }
            catch
            {
                return "";
            }
        }


        //202280』 ADD END 2007/03/05 【テスト内―バグ】 高校認定記録 種目別個別追加

        #endregion
        #region "高校選手権認定記録作成用の作成処理"

        /// <summary>
        /// 高校選手権認定記録作成
        /// </summary>
        /// <returns></returns>
        private DataTable GetKouninKyogishaInfSchema()
        {
            // データテーブル（競技者情報）作成
            DataTable dtbKyougisyaInf = new DataTable
            {
                Columns = { "NUMBER", "KYOGISYANO", "KYOGISYAMEI", "KYOGISYAKANA", "TOKUTEN", "AVEKAZE_COUNT", "AVERAGE_KAZE", "TRACKWINDY_SUM_KAZE", "KYOUGISHA_GRIDVIEW_ROW_INDEX", "KOUNINKIROKU_FLAG", "REKIDAI_COMMENT" }
            };
            // GetKouninSaikouInf and AddKouninKyogishaInfRow use these column names as string
            // keys, so a renamed column throws where it is accessed.
            return dtbKyougisyaInf;
        }

        /// <summary>
        /// 個別情報作成
        /// </summary>
        /// <returns></returns>
        private DataTable GetKouninShumokubetuInfSchema()
        {
            // データテーブル（個別情報）作成
            DataTable dtbKobetuInf = new DataTable
            {
                Columns = { "KYOGISYANO", "SYUMOKUNO", "SYUMOKUMEI", "KIROKU", "KAZE", "TOKUTEN", "SYUMOKUKUBUN", "KIROKUKUBUN", "KIROKUFLG", "SYUKKETU" }
            };

            // Matches GetKobetuInfSchema column for column, so AddKouninShumokubetuInfRow and
            // AddKobetuInfRow write the same layout.
            return dtbKobetuInf;
        }

        // 202292『MOD START 2007/03/01【テスト内-バグ修正】 高校選手権認定記録（中止データ、風力が３を越るデータの集計）
        private bool GetKouninShumokubetsuInf(
            int intParamKyougishaNo,
            decimal intParamKazeOfTrack,
            int intParamAveCount,
            int taikaiNo,
            int kyogiNo,
            DataTable dtbParamKouninShumokubetsuInf)
        {
            // Returns false when there is no long-jump event or the competitor is not in the
            // player list. Otherwise it scans every long-jump trial in the order returned and
            // takes the first whose wind, put in place of the long-jump wind, passes
            // IsKouninKiroku.
            int iRetVal = 0;

            decimal intKirokuOfGetData = 0;
            decimal intWindOfGetData = 0;
            int intTokutenOfGetData = 0;
            bool retVal = false;
            MakeExcelIFClass.CyohyoKobetu chkChouhyouKobetsuObj = new MakeExcelIFClass.CyohyoKobetu();
            // Uses the first long-jump event found; SetMixedTotaleData reaches this path only when
            // there is exactly one.
            int iRet1 = mixedSyumokuDataList.FindIndex(delegate(ItemsDataUnit unit) { return unit.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code; });
            if ( 0 > iRet1)
            {
                return retVal;
            }
            int iRet2 = mixedPlayerDataList.FindIndex(delegate(MixedDataUnit unit) { return unit.KYOGISYANO == intParamKyougishaNo; });
            if ( 0 > iRet2)
            {
                return retVal;
            }

            SQL_SEL1211Unit[] result = MixedTotaleDataAccessHelper.GetJumpOfLengthAllShigiKiroku(taikaiNo, kyogiNo, mixedSyumokuDataList[iRet1].SYUMOKUNO, intParamKyougishaNo);

            foreach (SQL_SEL1211Unit unit in result)
            {
                intKirokuOfGetData = 0;
                intWindOfGetData = 0;
                intTokutenOfGetData = 0;

                intWindOfGetData = To_Decimal(unit.KAZE);

                // The trial's wind is added to the track-only sum and divided by the same count.
                // For example, a trial at 1.2 with a track sum of 4.4 and a count of 3 gives 5.6 /
                // 3 ≈ 1.87, rounded up to 1.9, which qualifies.
                if (IsKouninKiroku(intWindOfGetData, intParamKazeOfTrack, intParamAveCount))
                {
                    // A negative or unparseable record is scored as 0.
                    intKirokuOfGetData = To_Decimal(unit.KIROKU);
                    if (intKirokuOfGetData < 0)
                    {
                        intKirokuOfGetData = 0;
                    }

                    // The value from GetKyougishaSeibetsNoByPK is the second scoring argument,
                    // next to the event number and the trial's record.
                    iRetVal = MixedTotaleDataAccessHelper.GetKyougishaSeibetsNoByPK(taikaiNo, intParamKyougishaNo);

                    intTokutenOfGetData = MixedEventScore.GetScore(mixedSyumokuDataList[iRet1].SYUMOKUNO, iRetVal, 0, intKirokuOfGetData);
                    // データ追加
                    //<<<242294 'MOD START 2007/03/02
                    chkChouhyouKobetsuObj.KYOGISYANO = intParamKyougishaNo;
                    chkChouhyouKobetsuObj.KAZE = intWindOfGetData.ToString();
                    chkChouhyouKobetsuObj.KIROKU = intKirokuOfGetData;
                    chkChouhyouKobetsuObj.TOKUTEN = intTokutenOfGetData.ToString();
                    chkChouhyouKobetsuObj.SYUMOKUMEI = mixedSyumokuDataList[iRet1].SYUMOKUMEI;
                    chkChouhyouKobetsuObj.SYUMOKUNO = mixedSyumokuDataList[iRet1].SYUMOKUNO;
                    chkChouhyouKobetsuObj.SYUMOKUKUBUN = mixedSyumokuDataList[iRet1].SYUMOKUKUBUN;
                    chkChouhyouKobetsuObj.KIROKUKUBUN = mixedSyumokuDataList[iRet1].KIROKUKUBUN;

                    int iSyusyokuSyumokuNo = mixedSyumokuDataList[iRet1].SYUMOKUNO;
                    // The record flag and attendance come from the competitor's existing long-jump
                    // item. Items has one entry per event, so that item is found.
                    int index = mixedPlayerDataList[iRet2].Items.FindIndex(delegate(MixedItemDataUnit item) { return item.SYUMOKUNO == iSyusyokuSyumokuNo; });
                    chkChouhyouKobetsuObj.KIROKUFLG = mixedPlayerDataList[iRet2].Items[index].KIROKUFLG;
                    chkChouhyouKobetsuObj.SYUKKETU = mixedPlayerDataList[iRet2].Items[index].SYUKKETU;
                    retVal = true;
                    AddKouninShumokubetuInfRow(chkChouhyouKobetsuObj, dtbParamKouninShumokubetsuInf);

                    // Stops at the first qualifying trial, so at most one row is added per
                    // competitor.
                    break;
                }
            }

            return retVal;
        }
        // 202292』 MOD END 2007/03/01【テスト内-バグ修正】 高校選手権認定記録（中止データ、風力が３を越るデータの集計）

        private bool IsKouninKiroku(
            decimal dcmParamTargetKaze,
            decimal dcmParamTargetTrackKaze,
            int intParamAveCount)
        {
            // Averages the trial wind and the track sum over the given count. A negative average
            // passes at once; otherwise the average is rounded up to the tenth and passes at 2.0
            // or less. For example, (1.5 + 2.4) / 2 = 1.95 → 20.4 → 20 → 2.0 passes, while 2.05 →
            // 21.4 → 2.1 fails.
            bool result = false;
            decimal dcmTargetKaze = 0;

            dcmTargetKaze = (dcmParamTargetKaze + dcmParamTargetTrackKaze) / intParamAveCount;
            if (dcmTargetKaze < 0)
            {
                result = true;
            }
            else
            {
                dcmTargetKaze = Math.Truncate((dcmTargetKaze + (decimal)0.09) * 10) / 10;
                if (dcmTargetKaze <= 2.0m)
                {
                    result = true;
                }
            }

            return result;
        }
        #endregion

        #region "記録鯛敷き判定用処理"

        private bool GetRrekidaiKirokuInf(int taikaiNo, int kyogiNo)
        {
            // Replaces m_RekidaiList with a new list filled from GetMixedRekidaiKiroku and returns
            // whether it has any entries.
            bool result = false;

            if (m_RekidaiList != null)
            {
                m_RekidaiList.Clear();
                m_RekidaiList = null;

                m_RekidaiList = new List<SQL_SELb719Unit>();
            }
            else
            {
                m_RekidaiList = new List<SQL_SELb719Unit>();
            }


            // 混成競技情報の取得
            SQL_SELb719Unit[] rDataSet = MixedTotaleDataAccessHelper.GetMixedRekidaiKiroku(taikaiNo, kyogiNo);

            foreach (SQL_SELb719Unit unit in rDataSet)
            {
                m_RekidaiList.Add(unit);
            }

            if (m_RekidaiList.Count > 0)
            {
                result = true;
            }

            return result;
        }


        /// <summary>
        /// 記録判定
        /// </summary>
        /// <param name="dcmParamKiroku"></param>
        /// <param name="strParamCommentNo"></param>
        /// <param name="strParamCommnetMei"></param>
        /// <returns></returns>
        //Rコメント判定処理追加' ADD START 2007/02/20
        private bool GetRekidaiKirokuComment(decimal dcmParamKiroku, ref string strParamCommentNo, ref string strParamCommnetMei)
        {
            // Both outputs are cleared first, so the early return for a missing list also leaves
            // them empty.
            strParamCommentNo = string.Empty;
            strParamCommnetMei = string.Empty;
            bool isReturn = false; //戻り値

            //記録だけでﾏｽﾀﾃﾞｰﾀが取得出来なかった場合は、呼び出し元に戻す。
            bool inf = false;
            bool isNextComment = false;
            int iNo = 0;
            string nextCommentNo = string.Empty;
            string[] strArray = null;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            System.Text.StringBuilder builder2 = new System.Text.StringBuilder();
            List<MixedRekidaiKirokuDataUnit> list = new List<MixedRekidaiKirokuDataUnit>();
            try
            {
                if (m_RekidaiList == null)
                {
                    return false;
                }
                if ((this.m_RekidaiKirokuCommentMasterList != null) && (this.m_RekidaiKirokuCommentMasterList.Count > 0))
                {
                    inf = true;
                }

                // Each past record below the score adds its comment number. A record equal to the
                // score instead adds, once, the comment that follows it in the master list,
                // provided it is not the last entry. For example, with records 5000 (comment 1)
                // and 6000 (comment 2), a score of 5500 yields ",1", and a score of 6000 yields
                // ",1" plus the comment after 2.
                for (int i = 0; i < m_RekidaiList.Count; i++)
                {
                    if (m_RekidaiList[i].KIROKU < dcmParamKiroku)
                    {
                        strParamCommentNo = strParamCommentNo + "," + m_RekidaiList[i].COMMENTNO;
                        isReturn = true;
                    }
                    else if (inf)
                    {
                        if (m_RekidaiList[i].KIROKU.Equals(dcmParamKiroku))
                        {
                            iNo = this.m_RekidaiKirokuCommentMasterList.FindIndex(delegate(SQL_SEL0643Unit unit)
                                            {
                                                return (unit.COMMENTNO == m_RekidaiList[i].COMMENTNO);
                                            });
                            if (iNo >= 0)
                            {
                                int nextIndex = iNo + 1;
                                // Only the first tie found sets the next comment, because
                                // nextCommentNo must still be empty.
                                if (!nextIndex.Equals(this.m_RekidaiKirokuCommentMasterList.Count) && nextCommentNo.Equals(string.Empty))
                                {
                                        nextCommentNo = this.m_RekidaiKirokuCommentMasterList[iNo + 1].COMMENTNO.ToString();
                                        isNextComment = true;
                                }
                            }
                        }
                    }
                }
                // The return value is true only when some record was strictly beaten. A tie alone
                // still fills the outputs but returns false.
                if (isNextComment)
                {
                    strParamCommentNo = strParamCommentNo + "," + nextCommentNo;
                }
                // The leading comma produces an empty first element on split; empty parts are
                // skipped.
                strArray = strParamCommentNo.Split(new char[] { ',' });
                for (int j = 0; j < strArray.Length; j++)
                {
                    if (!strArray[j].Equals(string.Empty))
                    {
                        // Each number is matched against the comment master. Numbers with no match
                        // are dropped, and duplicates are kept only once.
                        foreach (SQL_SEL1206Unit unit in this.m_SEL1206Data)
                        {
                            MixedRekidaiKirokuDataUnit mixedRekidaikirokuTargetData;
                            if (unit.COMMENTNO == Convert.ToInt32(strArray[j]))
                            {
                                mixedRekidaikirokuTargetData = new MixedRekidaiKirokuDataUnit
                                {
                                    COMMENTNO = unit.COMMENTNO,
                                    COMMENTRYAKU = unit.COMMENTRYAKU,
                                    COMMENTMEI = unit.COMMENTMEI,
                                    PRINTNO = unit.PRINTNO
                                };
                                if (!list.Exists(delegate(MixedRekidaiKirokuDataUnit n)
                                {
                                    return mixedRekidaikirokuTargetData.COMMENTNO == n.COMMENTNO;
                                }))
                                {
                                    list.Add(mixedRekidaikirokuTargetData);
                                }
                                break;
                            }
                        }
                    }
                }
                // Sorted by PRINTNO, so both outputs list the comments in print order, joined by
                // commas, with numbers and names in matching positions.
                list.Sort(delegate(MixedRekidaiKirokuDataUnit x, MixedRekidaiKirokuDataUnit y)
                {
                    return (x.PRINTNO - y.PRINTNO);
                });
                for (int k = 0; k < list.Count; k++)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(",");
                    }
                    if (builder2.Length > 0)
                    {
                        builder2.Append(",");
                    }
                    builder.Append(list[k].COMMENTNO);
                    builder2.Append(list[k].COMMENTMEI);
                }
                strParamCommentNo = builder.ToString();
                strParamCommnetMei = builder2.ToString();
            }
            finally
            {
                builder = null;
                builder2 = null;
                list = null;
                strArray = null;
            }


            return isReturn;
        }
        #endregion
        #region "各帳票Execute実行メソッド

        private void CyohyoPrintingSyozoku(BaseInfo MkInfo)
        {
            // Has no default case, so any other ID does nothing here; ChyohyoSelect sends only the
            // two listed IDs.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C062401: // 所属一覧（学校単位）
                    MiteVio.DRADEBEX.UtilityEfml.Printing.C062401EXECUTE _C062401EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Printing.C062401EXECUTE();
                    _C062401EXECUTEObj.ParamSet(MkInfo);
                    _C062401EXECUTEObj.EXECUTE();
                    break;
                case BaseInfo.Cyohyo.C062402: // 所属一覧（個人情報あり）
                    MiteVio.DRADEBEX.UtilityEfml.Printing.C062402EXECUTE _C062402EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Printing.C062402EXECUTE();
                    _C062402EXECUTEObj.ParamSet(MkInfo);
                    _C062402EXECUTEObj.EXECUTE();
                    break;
            }
        }
        private void CyohyoPrintingLaneShingai(BaseInfo MkInfo)
        {
            // Single-report handler reached only for C062501 from ChyohyoSelect. It calls EXECUTE
            // rather than Execute.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C062501: // レーン審査用
                    MiteVio.DRADEBEX.UtilityEfml.Printing.C062501EXECUTE _C062501EXECUTEObj = new
                        MiteVio.DRADEBEX.UtilityEfml.Printing.C062501EXECUTE();
                    _C062501EXECUTEObj.ParamSet(MkInfo);
                    _C062501EXECUTEObj.EXECUTE();
                    break;
            }
        }

        private void CyohyoPrintingYC(BaseInfo MkInfo)
        {
            // Single-report handler reached only for C062502. Any other ID would fall through
            // without output.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C062502: // 抽選会使用
                    MiteVio.DRADEBEX.UtilityEfml.Printing.C062502EXECUTE _C062502EXECUTEObj = new
                        MiteVio.DRADEBEX.UtilityEfml.Printing.C062502EXECUTE();
                    _C062502EXECUTEObj.ParamSet(MkInfo);
                    _C062502EXECUTEObj.EXECUTE();
                    break;
            }
        }

        private void CyohyoPrintingP(BaseInfo MkInfo)
        {
            // Single-report handler reached only for C062503, using the same ParamSet then EXECUTE
            // order.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C062503:
                    MiteVio.DRADEBEX.UtilityEfml.Printing.C062503EXECUTE _C062503EXECUTEObj = new
                        MiteVio.DRADEBEX.UtilityEfml.Printing.C062503EXECUTE();
                    _C062503EXECUTEObj.ParamSet(MkInfo);
                    _C062503EXECUTEObj.EXECUTE();
                    break;
            }
        }

        /// <summary>
        /// 風力の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoAnemometry(BaseInfo MkInfo)
        {
            // Anemometry has one report; any other ID throws with this method as Source.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C100101: // 風力風向記録表
                    MiteVio.DRADEBEX.UtilityEfml.Anemometry.C100101EXECUTE _C100101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Anemometry.C100101EXECUTE();
                    _C100101EXECUTEObj.ParamSet(MkInfo);
                    _C100101EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("風力の帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoAnemometry(BaseInfo MkInfo)"
                    };
            }
        }

        /// <summary>
        /// コンディションの帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoCondition(BaseInfo MkInfo)
        {
            // Condition has one report; any other ID throws.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C110101: // コンディション表
                    MiteVio.DRADEBEX.UtilityEfml.Condition.C110101EXECUTE _C110101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.Condition.C110101EXECUTE();
                    _C110101EXECUTEObj.ParamSet(MkInfo);
                    _C110101EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("コンディションの帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoCondition(BaseInfo MkInfo)"
                    };
            }
        }

        /// <summary>
        /// 混成集計の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoMixedTotal(BaseInfo MkInfo)
        {
            // Mixed-total has one report ID, handed to its executor with the request unchanged.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C120101: // 一覧表
                    MiteVio.DRADEBEX.UtilityEfml.MixedTotal.C120101EXECUTE _C120101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.MixedTotal.C120101EXECUTE();
                    _C120101EXECUTEObj.ParamSet(MkInfo);
                    _C120101EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("混成集計の帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoMixedTotal(BaseInfo MkInfo)"
                    };
            }
        }

        /// <summary>
        /// タイムレース集計の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoTimeraceTotal(BaseInfo MkInfo)
        {
            // Four time-race reports, each with its own executor; any other ID throws.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C130101: // 個人一覧表（タイムレース集計）
                    MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130101EXECUTE _C130101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130101EXECUTE();
                    _C130101EXECUTEObj.ParamSet(MkInfo);
                    _C130101EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C130102: // 組別得点一覧表（タイムレース集計）
                    MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130102EXECUTE _C130102EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130102EXECUTE();
                    _C130102EXECUTEObj.ParamSet(MkInfo);
                    _C130102EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C130103: // 総合個人カード（タイムレース集計）
                    MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130103EXECUTE _C130103EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130103EXECUTE();
                    _C130103EXECUTEObj.ParamSet(MkInfo);
                    _C130103EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C130104: // 総合組内得点カード（タイムレース集計）
                    MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130104EXECUTE _C130104EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130104EXECUTE();
                    _C130104EXECUTEObj.ParamSet(MkInfo);
                    _C130104EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("タイムレース集計の帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoTimeraceTotal(BaseInfo MkInfo)"
                    };
            }
        }

        /// <summary>
        /// 対抗戦集計の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoOppositionTotal(BaseInfo MkInfo)
        {
            // Three opposition-total reports, each with its own executor; any other ID throws.
            switch (MkInfo.GetCyohyoID)
            {
                case BaseInfo.Cyohyo.C140101: // 個人一覧表
                    MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140101EXECUTE _C140101EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140101EXECUTE();
                    _C140101EXECUTEObj.ParamSet(MkInfo);
                    _C140101EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C140102: // 組別得点一覧表
                    MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140102EXECUTE _C140102EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140102EXECUTE();
                    _C140102EXECUTEObj.ParamSet(MkInfo);
                    _C140102EXECUTEObj.Execute();
                    break;
                case BaseInfo.Cyohyo.C140103: // 総合個人カード
                    MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140103EXECUTE _C140103EXECUTEObj = new MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140103EXECUTE();
                    _C140103EXECUTEObj.ParamSet(MkInfo);
                    _C140103EXECUTEObj.Execute();
                    break;
                default:
                    throw new Exception("対抗戦集計の帳票として判別できない帳票IDが指定されました。" +
                        "帳票ID：" + MkInfo.GetCyohyoID)
                    {
                        Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoOppositionTotal(BaseInfo MkInfo)"
                    };
            }
        }

        /// <summary>
        /// 決勝一覧の帳票
        /// </summary>
        /// <param name="MkInfo"></param>
        private void CyohyoFinalList(BaseInfo MkInfo)
        {
            try
            {
                // Two final-list reports; any other ID throws, and the exception is rethrown to
                // the caller.
                switch (MkInfo.GetCyohyoID)
                {
                    case BaseInfo.Cyohyo.C150201: // リレー 組別得点一覧
                        MiteVio.DRADEBEX.UtilityEfml.FinalList.C150201EXECUTE c150201EXECUTEObj = 
                            new MiteVio.DRADEBEX.UtilityEfml.FinalList.C150201EXECUTE();
                        c150201EXECUTEObj.ParamSet(MkInfo);
                        c150201EXECUTEObj.Execute();
                        break;
                    case BaseInfo.Cyohyo.C150301: // 観覧席案内用紙
                        MiteVio.DRADEBEX.UtilityEfml.FinalList.C150301EXECUTE c150301EXECUTEObj = 
                            new MiteVio.DRADEBEX.UtilityEfml.FinalList.C150301EXECUTE();
                        c150301EXECUTEObj.ParamSet(MkInfo);
                        c150301EXECUTEObj.Execute();
                        break;
                    default:
                        throw new Exception("決勝一覧の帳票として判別できない帳票IDが指定されました。" +
                            "帳票ID：" + MkInfo.GetCyohyoID)
                        {
                            Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoAnemometry(BaseInfo MkInfo)"
                        };
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Values for one per-event row. TOKUTEN is text so it can be left blank when there is no
        /// record.
        /// </summary>
        private struct CyohyoKobetu
        {
            public int KYOGISYANO;
            public int SYUMOKUNO;
            public string SYUMOKUMEI;
            public decimal KIROKU;
            public string KAZE;
            public string TOKUTEN;
            public int SYUMOKUKUBUN;
            public int KIROKUKUBUN;
            public string KIROKUFLG;
            public int SYUKKETU;
        }

        /// <summary>
        /// Values for one competitor row. JYUNI holds the code from JyuniCov, and SYUKKETU is
        /// assigned but AddKyogisyaRow does not write it.
        /// </summary>
        private struct CyohyoKyogisya
        {
            public int JYUNI;
            public string NUMBER;
            public int KYOGISYANO;
            public string KYOGISYAMEI;
            public string GAKUNEN;
            public string SEINEN;
            public string KYOGISYAKANA;
            public string SYOZOKUMEI;
            public string SYOZOKUTIMEI;
            public int TOKUTEN;
            public string COMMENT;
            public int SHIKAKU_KIROKU;
            public int SYUKKETU;
        }
    }
}
