//*******************************************************
//　帳票出力のスレッドを管理するクラスだニョロ〜☆.+｡.。.+☆(人´∀`●)
//*******************************************************
using System;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
//競技マスター
using MiteVio.DRADEBEX.UtilityEfml.Master;										//マスター管理
using MiteVio.DRADEBEX.UtilityEfml.Competition;								//競技管理
using MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization;					//番組編成
using MiteVio.DRADEBEX.UtilityEfml.ResultRegistration;					//記録登録
using MiteVio.DRADEBEX.UtilityEfml.RollCall;										//ロールコール
using MiteVio.DRADEBEX.UtilityEfml.Printing;										//プログラム印刷
using MiteVio.DRADEBEX.UtilityEfml.Anemometry;									//風力
using MiteVio.DRADEBEX.UtilityEfml.Condition;										//コンディション
using MiteVio.DRADEBEX.UtilityEfml.MixedTotal;									//混成集計
using MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal;								//タイムレース集計
using MiteVio.DRADEBEX.UtilityEfml.OppositionTotal;							//対抗戦集計																					
using MiteVio.DRADEBEX.UtilityEfml.FinalList;										//決勝一覧

namespace MiteVio.DRADEBEX.UtilityEfml
{
	/// <summary>
	/// 帳票出力時にスレッドを生成することを管理している
	/// </summary>
	class CyohyoThread
	{
		//機能情報を設定する変数お
		private BaseInfo MkInfo = null;

		/// <summary>
		/// スレッドの設定を行う
		/// </summary>
		/// <param name="MkInfoParam">機能情報</param>
		internal void StartThread(BaseInfo MkInfoParam)
		{
			// Runs one report output job on a background thread and picks the report from two IDs
			// carried by the BaseInfo passed in. StartThread stores that object in the MkInfo
			// field and starts a thread at ThreadMethod. The field is the only state the thread
			// reads, and it reads it when ChyohyoSelect runs, so it sees whatever the field holds
			// at that moment. ChyohyoSelect reads the profile, then switches on the function ID to
			// one of twelve per-area methods. All but the printing one switch again on the report
			// ID, build the matching EXECUTE object and call ParamSet then Execute; any exception
			// that climbs back to ThreadMethod is logged.
			try
			{
				//機能情報を設定
				MkInfo = MkInfoParam;

				//スレッドを生成
				System.Threading.Thread MyT = new System.Threading.Thread(this.ThreadMethod);

				//メインスレッドの終了を契機に消滅するように設定
				MyT.IsBackground = true;

				//スレッドの処理を開始
				MyT.Start();
			}
			catch (Exception e)
			{
				// Only a failure while creating or starting the thread can surface here; the
				// report itself runs on the new thread after StartThread has returned, so its
				// exceptions never reach this caller.
				throw e;
			}
		}

		/// <summary>
		/// スレッドで実行する処理を記述する。
		/// </summary>
		private void ThreadMethod()
		{
			// This is the outermost frame of the worker thread, and in .NET an exception left
			// unhandled on any thread, background or not, ends the process, so this catch is what
			// keeps a failed report from doing that.
			try
			{
				//帳票機能を選択（implementsを使ってもいいけど今回は見送りね☆）
				ChyohyoSelect();
			}
			catch (Exception e)
			{
				// The error is only written to the trace log at Info level; nothing is returned or
				// signalled to the code that called StartThread, so a failed report is visible
				// only in the log.
				LogSender.SendTraceLog(TraceType.Info, e);
			}
		}

		/// <summary>
		/// Excel帳票機能を選択する処理。
		/// </summary>
		private void ChyohyoSelect()
		{
			// The profile read runs on every job before dispatch, so an exception from it skips
			// the report entirely and is logged by ThreadMethod.
			try
			{
				//プロファイルから協議会名を読みとる
				PrivateProFile.ReadProfileByKyogikai();

				//proppertyで定義してある区分けによって分岐。
				//不自然なく機能追加できるようにしてある。☆（゜∀。）
				switch ( MkInfo.GetKinoID )
				{
					// The field is passed on as a parameter, and the per-area methods use only
					// that parameter. Example: function ID Master with report ID C020103 goes to
					// CyohyoMaster, which runs C020103EXECUTE.
					case BaseInfo.KinoItem.Master: CyohyoMaster( MkInfo ); break;
					case BaseInfo.KinoItem.Competition: CyohyoCompetition( MkInfo ); break;
					case BaseInfo.KinoItem.ProgramOrganization: CyohyoProgramOrganization( MkInfo ); break;
					case BaseInfo.KinoItem.ResultRegistration : CyohyoResultRegistration( MkInfo ); break;
					case BaseInfo.KinoItem.RollCall : CyohyoRollCall( MkInfo ); break;
					// Printing is the one area that never looks at the report ID; it works from a
					// list held by the parameter object instead.
					case BaseInfo.KinoItem.Printing : CyohyoPrinting(MkInfo); break;
					case BaseInfo.KinoItem.Anemometry : CyohyoAnemometry(MkInfo); break;
					case BaseInfo.KinoItem.Condition : CyohyoCondition(MkInfo); break;
					case BaseInfo.KinoItem.MixedTotal : CyohyoMixedTotal(MkInfo); break;
					case BaseInfo.KinoItem.TimeraceTotal : CyohyoTimeraceTotal(MkInfo); break;
					case BaseInfo.KinoItem.OppositionTotal : CyohyoOppositionTotal(MkInfo); break;
					case BaseInfo.KinoItem.FinalList : CyohyoFinalList(MkInfo); break;
					// A function ID not matched above throws here, and the exception travels
					// through the catch below back to ThreadMethod, where it is logged.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("帳票を機能ごとに分類する機能IDとして判別できないものが指定されました。機能ID："
							+ MkInfo.GetKinoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.Output(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception e )
			{
				// Rethrows to ThreadMethod, the only caller, which catches and logs.
				throw e;
			}
		}

		#region スレッドを指定して呼び出している。

		/// <summary>
		/// スレッドを指定して呼び出している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoMaster( BaseInfo MkInfo )
		{
			try
			{
				// Seven master report IDs are handled, each by its own EXECUTE class.
				switch ( MkInfo.GetCyohyoID )
				{
					// The pattern repeated in every area: a new instance for each call, ParamSet
					// with the same MkInfo, then Execute; nothing is kept once the case ends.
					case BaseInfo.Cyohyo.C020101:
						C020101EXECUTE C020101 = new C020101EXECUTE();
						C020101.ParamSet( MkInfo );
						C020101.Execute();
						break;

					case BaseInfo.Cyohyo.C020102:
						C020102EXECUTE C020102 = new C020102EXECUTE();
						C020102.ParamSet( MkInfo );
						C020102.Execute();
						break;	

					case BaseInfo.Cyohyo.C020103:
						C020103EXECUTE C020103 = new C020103EXECUTE();
						C020103.ParamSet( MkInfo );
						C020103.Execute();
						break;	

					case BaseInfo.Cyohyo.C020104:
						C020104EXECUTE C020104 = new C020104EXECUTE();
						C020104.ParamSet( MkInfo );
						C020104.Execute();
						break;	

					case BaseInfo.Cyohyo.C020201:
						C020201EXECUTE C020201 = new C020201EXECUTE();
						C020201.ParamSet( MkInfo );
						C020201.Execute();
						break;	

					case BaseInfo.Cyohyo.C020301:
						C020301EXECUTE C020301 = new C020301EXECUTE();
						C020301.ParamSet( MkInfo );
						C020301.Execute();
						break;	

					case BaseInfo.Cyohyo.C020401:
						C020401EXECUTE C020401 = new C020401EXECUTE();
						C020401.ParamSet( MkInfo );
						C020401.Execute();
						break;	

					// Any report ID not listed in this switch, for instance one belonging to
					// another area, ends here; the message names the area and includes the ID.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("マスター管理の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoMaster(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				// Rethrows to ChyohyoSelect, which rethrows to ThreadMethod; every per-area catch
				// below does the same.
				throw err;
			}
		}

		/// <summary>
		/// スレッドを指定して呼び出している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoCompetition( BaseInfo MkInfo )
		{
			try
			{
				// Eleven competition report IDs are handled here, the last being C040901.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C040101:
						C040101EXECUTE C040101 = new C040101EXECUTE();
						C040101.ParamSet( MkInfo );
						C040101.Execute();
						break;

					case BaseInfo.Cyohyo.C040201:
						C040201EXECUTE C040201 = new C040201EXECUTE();
						C040201.ParamSet( MkInfo );
						C040201.Execute();
						break;

					case BaseInfo.Cyohyo.C040202:
						C040202EXECUTE C040202 = new C040202EXECUTE();
						C040202.ParamSet( MkInfo );
						C040202.Execute();
						break;

					case BaseInfo.Cyohyo.C040301:
						C040301EXECUTE C040301 = new C040301EXECUTE();
						C040301.ParamSet( MkInfo );
						C040301.Execute();
						break;

					case BaseInfo.Cyohyo.C040401:
						C040401EXECUTE C040401 = new C040401EXECUTE();
						C040401.ParamSet( MkInfo );
						C040401.Execute();
						break;

					case BaseInfo.Cyohyo.C040402:
						C040402EXECUTE C040402 = new C040402EXECUTE();
						C040402.ParamSet( MkInfo );
						C040402.Execute();
						break;

					case BaseInfo.Cyohyo.C040403:
						C040403EXECUTE C040403 = new C040403EXECUTE();
						C040403.ParamSet( MkInfo );
						C040403.Execute();
						break;

					case BaseInfo.Cyohyo.C040501:
						C040501EXECUTE C040501 = new C040501EXECUTE();
						C040501.ParamSet( MkInfo );
						C040501.Execute();
						break;

					case BaseInfo.Cyohyo.C040502:
						C040502EXECUTE C040502 = new C040502EXECUTE();
						C040502.ParamSet( MkInfo );
						C040502.Execute();
						break;

					case BaseInfo.Cyohyo.C040503:
						C040503EXECUTE C040503 = new C040503EXECUTE();
						C040503.ParamSet( MkInfo );
						C040503.Execute();
						break;

					case BaseInfo.Cyohyo.C040901:
						C040901EXECUTE C040901 = new C040901EXECUTE();
						C040901.ParamSet( MkInfo );
						C040901.Execute();
						break;

					// An ID not listed, including a valid ID of another area, throws with the
					// competition area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("競技管理の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoCompetition(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// スレッドを指定して呼び出している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoProgramOrganization( BaseInfo MkInfo )
		{
			try
			{
				// Nine program organization report IDs are handled; only IDs listed here reach an
				// EXECUTE class.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C050101:
						C050101EXECUTE C050101 = new C050101EXECUTE();
						C050101.ParamSet( MkInfo );
						C050101.Execute();
						break;

					case BaseInfo.Cyohyo.C050201:
						C050201EXECUTE C050201 = new C050201EXECUTE();
						C050201.ParamSet( MkInfo );
						C050201.Execute();
						break;

					case BaseInfo.Cyohyo.C050202:
						C050202EXECUTE C050202 = new C050202EXECUTE();
						C050202.ParamSet( MkInfo );
						C050202.Execute();
						break;

					case BaseInfo.Cyohyo.C050301:
						C050301EXECUTE C050301 = new C050301EXECUTE();
						C050301.ParamSet( MkInfo );
						C050301.Execute();
						break;

					case BaseInfo.Cyohyo.C050303:
						C050303EXECUTE C050303 = new C050303EXECUTE();
						C050303.ParamSet( MkInfo );
						C050303.Execute();
						break;

					case BaseInfo.Cyohyo.C050401:
						C050401EXECUTE C050401 = new C050401EXECUTE();
						C050401.ParamSet( MkInfo );
						C050401.Execute();
						break;

					case BaseInfo.Cyohyo.C050402:
						C050402EXECUTE C050402 = new C050402EXECUTE();
						C050402.ParamSet( MkInfo );
						C050402.Execute();
						break;

					case BaseInfo.Cyohyo.C050501:
						C050501EXECUTE C050501 = new C050501EXECUTE();
						C050501.ParamSet( MkInfo );
						C050501.Execute();
						break;

					case BaseInfo.Cyohyo.C050503:
						C050503EXECUTE C050503 = new C050503EXECUTE();
						C050503.ParamSet( MkInfo );
						C050503.Execute();
						break;

					// Unlisted IDs throw with the program organization area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("番組編成の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoProgramOrganization(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// 結果登録の帳票出力を呼び出している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoResultRegistration( BaseInfo MkInfo )
		{
			try
			{
				// Result registration has the most cases, sixteen IDs mapped onto fifteen classes.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C090101:
						C090101EXECUTE C090101 = new C090101EXECUTE();
						C090101.ParamSet( MkInfo );
						C090101.Execute();
						break;

					case BaseInfo.Cyohyo.C090102:
						C090102EXECUTE C090102 = new C090102EXECUTE();
						C090102.ParamSet( MkInfo );
						C090102.Execute();
						break;

					// C090201 and C090202 fall through to one class, C090202EXECUTE, given the
					// same MkInfo; no class is named for C090201.
					case BaseInfo.Cyohyo.C090201:
					case BaseInfo.Cyohyo.C090202:
						C090202EXECUTE C090202 = new C090202EXECUTE();
						C090202.ParamSet(MkInfo);
						C090202.Execute();
						break;

					case BaseInfo.Cyohyo.C090301:
						C090301EXECUTE C090301 = new C090301EXECUTE();
						C090301.ParamSet( MkInfo );
						C090301.Execute();
						break;

					case BaseInfo.Cyohyo.C090302:
						C090302EXECUTE C090302 = new C090302EXECUTE();
						C090302.ParamSet( MkInfo );
						C090302.Execute();
						break;

					case BaseInfo.Cyohyo.C090401:
						C090401EXECUTE C090401 = new C090401EXECUTE();
						C090401.ParamSet( MkInfo );
						C090401.Execute();
						break;

					case BaseInfo.Cyohyo.C090402:
						C090402EXECUTE C090402 = new C090402EXECUTE();
						C090402.ParamSet( MkInfo );
						C090402.Execute();
						break;

					case BaseInfo.Cyohyo.C090501:
						C090501EXECUTE C090501 = new C090501EXECUTE();
						C090501.ParamSet( MkInfo );
						C090501.Execute();
						break;

					case BaseInfo.Cyohyo.C090502:
						C090502EXECUTE C090502 = new C090502EXECUTE();
						C090502.ParamSet( MkInfo );
						C090502.Execute();
						break;

					case BaseInfo.Cyohyo.C090503:
						C090503EXECUTE C090503 = new C090503EXECUTE();
						C090503.ParamSet( MkInfo );
						C090503.Execute();
						break;

					case BaseInfo.Cyohyo.C090504:
						C090504EXECUTE C090504 = new C090504EXECUTE();
						C090504.ParamSet( MkInfo );
						C090504.Execute();
						break;

					case BaseInfo.Cyohyo.C090601:
						C090601EXECUTE C090601 = new C090601EXECUTE();
						C090601.ParamSet( MkInfo );
						C090601.Execute();
						break;

					case BaseInfo.Cyohyo.C090602:
						C090602EXECUTE C090602 = new C090602EXECUTE();
						C090602.ParamSet(MkInfo);
						C090602.Execute();
						break;

					case BaseInfo.Cyohyo.C090701:
						C090701EXECUTE C090701 = new C090701EXECUTE();
						C090701.ParamSet(MkInfo);
						C090701.Execute();
						break;

					case BaseInfo.Cyohyo.C090702:
						C090702EXECUTE C090702 = new C090702EXECUTE();
						C090702.ParamSet(MkInfo);
						C090702.Execute();
						break;

					case BaseInfo.Cyohyo.C090703:
						C090703EXECUTE C090703 = new C090703EXECUTE();
						C090703.ParamSet(MkInfo);
						C090703.Execute();
						break;

					// Unlisted IDs throw with the result registration area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("結果登録の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoResultRegistration(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// ロールコールの帳票を出力している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoRollCall( BaseInfo MkInfo )
		{
			try
			{
				// Three roll call report IDs, one class each.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C080101:
						C080101EXECUTE C080101 = new C080101EXECUTE();
						C080101.ParamSet( MkInfo );
						C080101.Execute();
						break;

					case BaseInfo.Cyohyo.C080102:
						C080102EXECUTE C080102 = new C080102EXECUTE();
						C080102.ParamSet( MkInfo );
						C080102.Execute();
						break;

					case BaseInfo.Cyohyo.C080103:
						C080103EXECUTE C080103 = new C080103EXECUTE();
						C080103.ParamSet( MkInfo );
						C080103.Execute();
						break;

					// Unlisted IDs throw with the roll call area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("ロールコールの帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoRollCall(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// プログラム印刷の帳票を出力している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoPrinting(BaseInfo MkInfo)
		{
			try
			{
				// The cast assumes the caller built a C06Parameter for the printing function; any
				// other BaseInfo type raises an InvalidCastException here, which is rethrown and
				// ends up in the log.
				C06Parameter	Parame = (C06Parameter)MkInfo;
				// Every item of the list is processed by the loop below; an empty list produces no
				// output and no error.
				System.Collections.Generic.List<DRADEBEX.UtilityEfml.Printing.ParamKyogi>
								KyogiList = Parame.GetKyogiList();

				//プログラム出力設定を行う
				for (int i = 0; i < KyogiList.Count; i++)
				{
					// Items run one after another in list order, all with the same OutputForm; an
					// exception from one item stops the loop, so the items after it are not
					// printed.
					KyogiList[i].CyohyoExecute(Parame.OutputForm);
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// 風力の帳票を出力している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoAnemometry(BaseInfo MkInfo)
		{
			try
			{
				// Anemometry has a single report ID.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C100101:
						C100101EXECUTE C100101 = new C100101EXECUTE();
						C100101.ParamSet(MkInfo);
						C100101.Execute();
						break;

					// Any other ID throws with the anemometry area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("風力の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoAnemometry(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// コンディションの帳票を出力している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoCondition(BaseInfo MkInfo)
		{
			try
			{
				// Condition has a single report ID.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C110101:
						C110101EXECUTE C110101 = new C110101EXECUTE();
						C110101.ParamSet(MkInfo);
						C110101.Execute();
						break;

					// Any other ID throws with the condition area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("コンディションの帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoCondition(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// 混成集計一覧表を出力している。
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoMixedTotal(BaseInfo MkInfo)
		{
			try
			{
				// Mixed total has a single report ID.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C120101:
						C120101EXECUTE C120101 = new C120101EXECUTE();
						C120101.ParamSet(MkInfo);
						C120101.Execute();
						break;

					// Any other ID throws with the mixed total area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("混成集計の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoMixedTotal(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// タイムレース集計順位一覧表
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoTimeraceTotal(BaseInfo MkInfo)
		{
			try
			{
				// Time race total has two report IDs, one class each.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C130101:
						C130101EXECUTE C130101 = new C130101EXECUTE();
						C130101.ParamSet(MkInfo);
						C130101.Execute();
						break;
					case BaseInfo.Cyohyo.C130102:
						C130102EXECUTE C130102 = new C130102EXECUTE();
						C130102.ParamSet(MkInfo);
						C130102.Execute();
						break;

					// Any other ID throws with the time race total area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("タイムレース集計の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoTimeraceTotal(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// 対抗戦集計順位一覧表
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoOppositionTotal(BaseInfo MkInfo)
		{
			try
			{
				// Opposition total has three report IDs, one class each.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C140101:
						C140101EXECUTE C140101 = new C140101EXECUTE();
						C140101.ParamSet(MkInfo);
						C140101.Execute();
						break;
					case BaseInfo.Cyohyo.C140102:
						C140102EXECUTE C140102 = new C140102EXECUTE();
						C140102.ParamSet(MkInfo);
						C140102.Execute();
						break;
					case BaseInfo.Cyohyo.C140103:
						C140103EXECUTE C140103 = new C140103EXECUTE();
						C140103.ParamSet(MkInfo);
						C140103.Execute();
						break;

					// Any other ID throws with the opposition total area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("対抗戦集計の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoOppositionTotal(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				throw err;
			}
		}

		/// <summary>
		/// 決勝一覧発行
		/// </summary>
		/// <param name="MkInfo"></param>
		private void CyohyoFinalList(BaseInfo MkInfo)
		{
			try
			{
				// Final list has a single report ID.
				switch ( MkInfo.GetCyohyoID )
				{
					case BaseInfo.Cyohyo.C150201:
						C150201EXECUTE C150201 = new C150201EXECUTE();
						C150201.ParamSet(MkInfo);
						C150201.Execute();
						break;

					// Any other ID throws with the final list area named in the message.
					default:
						//あらかじめ例外を投げちゃう☆（*´∀｀)ｂ
						throw new Exception("決勝一覧の帳票として判別できない帳票IDが指定されました。帳票ID："
							+ MkInfo.GetCyohyoID ) { Source = "MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass.CyohyoAnemometry(BaseInfo MkInfo)" };
				}
			}
			catch ( Exception err )
			{
				// Rethrows to ChyohyoSelect and on to ThreadMethod, where the error is logged.
				throw err;
			}
		}
		#endregion
	}
}
