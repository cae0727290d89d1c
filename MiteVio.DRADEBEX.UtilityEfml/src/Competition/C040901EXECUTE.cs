/*
 * Moves competitor data for one tournament between the database and an Excel workbook used for
 * simple data import. Execute picks input or output from m_KainDataShoriKB and hands the chosen
 * static method to Access. Access runs it on a BackgroundWorker while the shared static
 * ST_STATUS_MON dialog is shown modally, then rethrows any worker exception on the calling thread.
 * Input lets DataGenerator check the workbook, updating and committing only when the check passes.
 * Output writes master data to the data sheet, then competitor rows to the main sheet, choosing
 * normal or correction queries by system control kind. Execute always sets the normal kind before
 * building the context.
 */
using System;
using System.Data;
using System.ComponentModel;

using CG = MiteVio.DRADEBEX.CoreGadgets;
using DA = MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using includeUT = MiteVio.DRADEBEX.UtilityEfml;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
	/// <summary>
	///     ｸﾗｽ         : C040901EXECUTE
	/// <para>
	///     説明        : 簡易取込用出力Excel作成
	/// </para>
	/// </summary>
	internal class C040901EXECUTE : BaseInfo
	{
		/// <summary>進捗ﾓﾆﾀ画面 オブジェクト</summary>
		private static StatusMonitorForPrint ST_STATUS_MON = new StatusMonitorForPrint();

		/// <summary>システム管理区分（通常）</summary>
		private const int CS_SYSTEM_CONTROL_KB_TSUJOU = 0;
		/// <summary>システム管理区分（更正）</summary>
		private const int CS_SYSTEM_CONTROL_KB_KONSEI = 1;

		/// <summary>簡易ﾃﾞｰﾀ処理区分（入力）</summary>
		private const int CS_KANIDATA_SHORI_KB_INPUT = 1;
		/// <summary>簡易ﾃﾞｰﾀ処理区分（出力）</summary>
		private const int CS_KANIDATA_SHORI_KB_OUTPUT = 2;

		/// <summary>コンテキストデータ テンプレートファイルパス 要素位置</summary>
		private const int CS_CONTEXT_INDEX_TEMPFILE_PATH = 0;
		/// <summary>コンテキストデータ 保存先or取込ファイルパス 要素位置</summary>
		private const int CS_CONTEXT_INDEX_SAVEOROPENFILE_PATH = 1;
		/// <summary>コンテキストデータ 貼り付け開始位置 要素位置</summary>
		private const int CS_CONTEXT_INDEX_PAST_START_CELL = 2;
		/// <summary>コンテキストデータ メッセージタイトル 要素位置</summary>
		private const int CS_CONTEXT_INDEX_MESSAGE_TITLE = 3;

		/// <summary>対象ｼｰﾄ番号 メイン</summary>
		private const int CS_TARGET_SHEET_INDEX_MAIN = 1;
		/// <summary>対象ｼｰﾄ番号 簡易データ</summary>
		private const int CS_TARGET_SHEET_INDEX_DATA = 2;

		/// <summary>進捗ﾊﾞｰ 全体進捗値</summary>
		private const int CS_PROGRESS_VALUE_MAX = 100;
		/// <summary>進捗ﾊﾞｰ 増分 ﾍﾞｰｽ</summary>
		private const int CS_PROGRESS_VALUE_BASE_INC = 10;

		/// <summary>時間待ち 固定値</summary>
		private const int CS_DELAY_VALUE = 500;

		/// <summary>列数 補正値</summary>
		private const int CS_COLUMN_COUNT_AJUSTMENT_VALUE = 3;

		/// <summary>競技者情報 終了位置 文字列Key値</summary>
		private const int CS_KYOUGISHAINF_END_POINT = 20004;
		/// <summary>出力位置「開始」</summary>
		private const string CS_OUTPUT_POSITION_START = "A6";
		/// <summary>出力位置「競技(男子)」</summary>
		private const string CS_OUTPUT_POSITION_KYOUGI_MEN = "A2";
		/// <summary>出力位置「競技(女子)」</summary>
		private const string CS_OUTPUT_POSITION_KYOUGI_WOMEN = "H2";
		/// <summary>出力位置「所属地」</summary>
		private const string CS_OUTPUT_POSITION_SHOZOKUCHI = "P2";
		/// <summary>出力位置「大会」</summary>
		private const string CS_OUTPUT_POSITION_TAIKAI = "V2";

		/// <summary>ｼｽﾃﾑ管理区分</summary>
		private int m_SysCtrlKB;

		/// <summary>
		///     メソッド名  : Execute
		/// <para>
		///     説明        : 簡易取込用出力Excel作成を行う
		/// </para>
		/// </summary>
		/// <returns>なし</returns>
		internal void Execute()
		{
			//----------
			//　処理開始
			//----------
			m_SysCtrlKB = CS_SYSTEM_CONTROL_KB_TSUJOU;

			//----------
			//　入力時処理
			//----------
			if (m_KainDataShoriKB.Equals(CS_KANIDATA_SHORI_KB_INPUT) == true)
			{
				// The string array layout must match the CS_CONTEXT_INDEX_* constants: 0 template,
				// 1 save or open path, 2 start cell, 3 monitor title. The two ifs are independent,
				// so a processing kind other than 1 or 2 does nothing.
				Access<ContextDataForPrint>(InputKyougisha, new ContextDataForPrint(
					m_SysCtrlKB,
					ValueTAIKAINO,
					ValueOutputFlg,
					ValueCyohyoID,
					new string[]
					{
						// テンプレートファイルパス
						this.GetTempletePath(@"\Competition\040901競技者一覧(簡易ﾃﾞｰﾀ入力用).xls"),
						// 保存先or取込ファイルパス
						AllProgramResultSavePath,
						// 貼り付け開始位置
						CS_OUTPUT_POSITION_START,
						// メッセージタイトル
						"入力処理を開始しています。しばらくお待ちください。",
					}));
			}

			//----------
			//　出力時処理
			//----------
			if (m_KainDataShoriKB.Equals(CS_KANIDATA_SHORI_KB_OUTPUT) == true)
			{
				// Same context as the input branch except for the monitor title; OutputKyougisha
				// reads the paste start cell from index 2.
				Access<ContextDataForPrint>(OutputKyougisha, new ContextDataForPrint(
					m_SysCtrlKB,
					ValueTAIKAINO,
					ValueOutputFlg,
					ValueCyohyoID,
					new string[]
					{
						// テンプレートファイルパス
						this.GetTempletePath(@"\Competition\040901競技者一覧(簡易ﾃﾞｰﾀ入力用).xls"),
						// 保存先or取込ファイルパス
						AllProgramResultSavePath,
						// 貼り付け開始位置
						CS_OUTPUT_POSITION_START,
						// メッセージタイトル
						"出力処理を開始しています。しばらくお待ちください。",
					}));
			}
		}

		/// <summary>
		///     メソッド名  : InputKyouginsha (入力時 競技者)
		/// <para>
		///     説明        : 簡易取込用 競技者の入力を行う
		/// </para>
		/// </summary>
		/// <param name="ctdParamData">コンテキストデータ</param>
		/// <returns>なし</returns>
		public static void InputKyougisha(ContextDataForPrint ctdParamData)
		{
			// Stays null until construction succeeds, so the finally block only releases Excel
			// when an object exists.
			includeUT::Common.Xls.ExcelExClass exlExcelClass = null;

			// Set only after Open returns, so Close is never called on a workbook that did not
			// open.
			bool blnIsOpen = false;

			// Cumulative progress sent to the monitor: 10 after opening, 60 after the 10*10/2
			// step, and 70 once the check passes.
			int intProgressValue = 0;

			try
			{
				// 全体進捗ﾊﾞﾘｭｰを「100」で初期化
				TotalProgress = CS_PROGRESS_VALUE_MAX;
				System.Threading.Thread.Sleep(CS_DELAY_VALUE);

				// All database work, and the Commit, happen inside this scope; Commit is reached
				// only when the integrity check succeeds.
				using (DA::TransactionScopeHolder dboScope = DA::TransactionHelper.Scope)
				{
					// Excel共通操作ｸﾗｽ オブジェクト作成
					exlExcelClass = new includeUT::Common.Xls.ExcelExClass(
						ctdParamData.OutputFlg,
						ctdParamData.StringData[CS_CONTEXT_INDEX_TEMPFILE_PATH],
						ctdParamData.StringData[CS_CONTEXT_INDEX_SAVEOROPENFILE_PATH]
					);
					// Excel Open
					exlExcelClass.Open();
					// From here on, cleanup must also call Close.
					blnIsOpen = true;

					// 進捗値増分
					intProgressValue += CS_PROGRESS_VALUE_BASE_INC;
					// 進捗モニタ 全体
					ReportHalfWayInf("簡易取込用データにアクセスしています。", intProgressValue);
					System.Threading.Thread.Sleep(CS_DELAY_VALUE);

					// DataGenerator reads from the already open workbook, so it must be built
					// after Open.
					DataGenerator dtgTarget = new DataGenerator(ctdParamData.SystemControlKB, ctdParamData.TaikaiNo, exlExcelClass);

					// 進捗値増量
					intProgressValue += (CS_PROGRESS_VALUE_BASE_INC * CS_PROGRESS_VALUE_BASE_INC / 2);
					// 進捗モニタ 全体
					ReportHalfWayInf("簡易取込用データをチェックしています。", intProgressValue);
					System.Threading.Thread.Sleep(CS_DELAY_VALUE);
                	
					// When the check fails, no update or commit happens; the collected errors are
					// still shown by SetErrorMessage below.
					if (dtgTarget.ConfirmDataIntegrity() == true)
					{
						// 進捗値増分
						intProgressValue += CS_PROGRESS_VALUE_BASE_INC;
						// 進捗モニタ 全体
						ReportHalfWayInf("簡易取込用データを登録しています。", intProgressValue);
						System.Threading.Thread.Sleep(CS_DELAY_VALUE);
                	
						dtgTarget.DBUpdate();

						// ｺﾐｯﾄ
						DA::DataAccessClient.Commit();
					}
                
					// Runs for both outcomes of the check, so the user sees whatever messages the
					// generator gathered.
					SetErrorMessage(dtgTarget);
				}
			}
			finally
			{
				// Runs on success and on exceptions. Close only if opened, then always Quit and
				// Dispose. An exception still propagates to Access, which reports it.
				if (exlExcelClass != null)
				{
					if (blnIsOpen.Equals(true))
					{
						exlExcelClass.Close();
					}

					exlExcelClass.Quit();
					exlExcelClass.Dispose();
				}

				exlExcelClass = null;
			}
		}

		/// <summary>
		///     メソッド名  : SetErrorMessage
		/// <para>
		///     説明        : エラー情報を画面に出力する
		/// </para>
		/// </summary>
		/// <param name="kgiParamTargetInf">一覧作成処理を行ったﾃﾞｰﾀｸﾗｽ</param>
		/// <returns>なし</returns>
		private static void SetErrorMessage(DataGenerator kgiParamTargetInf)
		{
			// Gathers every message from the generator into one builder; nothing is reported when
			// it stays empty.
			System.Text.StringBuilder sbError = new System.Text.StringBuilder();

			kgiParamTargetInf.GetErrorMessageAll(ref sbError);

			if (sbError.ToString().Length > 0)
			{
				string strErrorMessage = sbError.ToString();
				ReportNotice(strErrorMessage);
			}
		}

		/// <summary>
		///     メソッド名  : OutputKyougisha (出力時 競技者)
		/// <para>
		///     説明        : 大会のすべてのxlsﾌｧｲﾙの出力をおこなう
		/// </para>
		/// </summary>
		/// <param name="ctdParamData">コンテキストデータ</param>
		/// <returns>なし</returns>
		public static void OutputKyougisha(ContextDataForPrint ctdParamData)
		{
			// Null until built; the catch below uses it to decide whether Excel needs releasing.
			includeUT::Common.Xls.ExcelExClass exlExcelClass = null;

			// Guards Close in the catch the same way as in InputKyougisha.
			bool blnIsOpen = false;

			try
			{
				// Excel共通操作ｸﾗｽ オブジェクト作成
				exlExcelClass = new includeUT::Common.Xls.ExcelExClass(
					ctdParamData.OutputFlg,
					ctdParamData.StringData[CS_CONTEXT_INDEX_TEMPFILE_PATH],
					ctdParamData.StringData[CS_CONTEXT_INDEX_SAVEOROPENFILE_PATH]
				);
				// Excel Open
				exlExcelClass.Open();
				// Before this point only Quit and Dispose would apply on failure. OutputMasterData
				// then writes to sheet 2 and returns the progress reached (30 to 60), which
				// continues here after switching to sheet 1.
				blnIsOpen = true;

				// 全体進捗ﾊﾞﾘｭｰを「100」で初期化
				TotalProgress = CS_PROGRESS_VALUE_MAX;

				// ｼｰﾄ 簡易データ 選択
				exlExcelClass.SheetsSelect(CS_TARGET_SHEET_INDEX_DATA);


				// マスタ情報出力
				int intProgressValue = OutputMasterData(exlExcelClass, ctdParamData);



				// ｼｰﾄ メイン 選択
				exlExcelClass.SheetsSelect(CS_TARGET_SHEET_INDEX_MAIN);

				// 進捗モニタ 全体
				ReportHalfWayInf("簡易取込用（競技者）データにアクセスしています。", intProgressValue);
					
				// The correction kind reads SELb764; otherwise SELb758 is used. Both branches
				// otherwise do the same work.
				if (ctdParamData.SystemControlKB == CS_SYSTEM_CONTROL_KB_KONSEI)
				{
					// 簡易取込データ検索用パラメータ
					DA::QueryEvaluators.SQL_SELb764Parameters catchInfoParams = 
						new DA::QueryEvaluators.SQL_SELb764Parameters();
					catchInfoParams.TAIKAINO = ctdParamData.TaikaiNo;
					// 簡易取込データ 情報取得(更正)
					DA::QueryEvaluators.SQL_SELb764 catchInfentity = 
						DA::CompetitionManagement.ExecuteSQL_SELb764(catchInfoParams);

					// Row and column counts size the array passed to AllWrite.
					int intRowCount = catchInfentity.ResultSet.Tables[0].Rows.Count;
					// The last three result columns are helper values used by
					// To2DObjectForKyougisha and are not written. For example, 12 result columns
					// put 9 columns on the sheet.
					int intColumnCount = catchInfentity.ResultSet.Tables[0].Columns.Count - CS_COLUMN_COUNT_AJUSTMENT_VALUE;
					// With zero rows the array is empty and the write below is skipped.
					object[,] objDataRow = new object[intRowCount, intColumnCount];

					// This rewrites the record column of each source row to its display string
					// before copying it.
					To2DObjectForKyougisha(
						catchInfentity.ResultSet.Tables[0],
						ctdParamData,
						ref objDataRow
					);

					// 進捗値増分
					intProgressValue += CS_PROGRESS_VALUE_BASE_INC;

					// Progress still advances by 10 when there are no rows; only the monitor
					// message and the write are skipped.
					if (intRowCount.Equals(0) == false)
					{
						// 進捗モニタ 全体
						ReportHalfWayInf("簡易取込用（競技者）ファイルの出力処理を行っています。しばらくお待ち下さい。", intProgressValue);

						// Writes from the start cell in context index 2 (A6), rows by columns.
						exlExcelClass.AllWrite(
							ctdParamData.StringData[CS_CONTEXT_INDEX_PAST_START_CELL],
							intRowCount,
							intColumnCount,
							objDataRow
						);
					}
				}
				else
				{
					// 簡易取込データ検索用パラメータ
					DA::QueryEvaluators.SQL_SELb758Parameters catchInfoParams = 
						new DA::QueryEvaluators.SQL_SELb758Parameters();
					catchInfoParams.TAIKAINO = ctdParamData.TaikaiNo;
					// 簡易取込データ 情報取得(通常)
					DA::QueryEvaluators.SQL_SELb758 catchInfentity = 
						DA::CompetitionManagement.ExecuteSQL_SELb758(catchInfoParams);

					// Same sizing rule as the correction branch: three trailing helper columns are
					// excluded.
					int intRowCount = catchInfentity.ResultSet.Tables[0].Rows.Count;
					int intColumnCount = catchInfentity.ResultSet.Tables[0].Columns.Count - CS_COLUMN_COUNT_AJUSTMENT_VALUE;
					object[,] objDataRow = new object[intRowCount, intColumnCount];

					To2DObjectForKyougisha(
						catchInfentity.ResultSet.Tables[0],
						ctdParamData,
						ref objDataRow
					);

					// 進捗値増分
					intProgressValue += CS_PROGRESS_VALUE_BASE_INC;

					if (intRowCount.Equals(0) == false)
					{
						// 進捗モニタ 全体
						ReportHalfWayInf("簡易取込用（競技者）ファイルの出力処理を行っています。しばらくお待ち下さい。", intProgressValue);

						// Same paste target and dimensions rule as the correction branch.
						exlExcelClass.AllWrite(
							ctdParamData.StringData[CS_CONTEXT_INDEX_PAST_START_CELL],
							intRowCount,
							intColumnCount,
							objDataRow
						);
					}
				}

				// ｼｰﾄ簡易データ 非表示
				exlExcelClass.SheetHidden(CS_TARGET_SHEET_INDEX_DATA);

				// 印影出力
				exlExcelClass.EndJob(ctdParamData.CyohyoID);
				
				// 進捗ﾊﾞｰ 全体進捗値一括増分
				ReportProgress(CS_PROGRESS_VALUE_MAX);
				
				// The catch below releases Excel only on failure; the success path ends with
				// EndJob and drops the reference.
				exlExcelClass = null;
			}
			catch (Exception ex)
			{
				// On failure, Excel is released in the same order as in InputKyougisha: Close if
				// opened, then Quit and Dispose.
				if (exlExcelClass != null)
				{
					if (blnIsOpen.Equals(true))
					{
						exlExcelClass.Close();
					}

					exlExcelClass.Quit();
					exlExcelClass.Dispose();
				}

				exlExcelClass = null;

				// Rethrown so that Access receives it as the worker error and reports it.
				throw ex;
			}
		}

		/// <summary>
		///     メソッド名  : OutputMasterData
		/// <para>
		///     説明        : 所属マスタ、大会情報、競技をまとめて出力する
		/// </para>
		/// </summary>
		/// <param name="exlParamExcelFile">競技者情報をﾌｧｲﾙ出力するExcelｸﾗｽ</param>
		/// <param name="ctdParamData">状態ﾃﾞｰﾀ</param>
		/// <returns>処理値</returns>
		private static int OutputMasterData(includeUT::Common.Xls.ExcelExClass exlParamExcelFile, ContextDataForPrint ctdParamData)
		{
			// 処理値
			int intKoushinValue = 0;


			// 進捗モニタ 全体
			ReportHalfWayInf("簡易取込用（所属地）データにアクセスしています。", intKoushinValue);
			// Progress here starts at 0; each stage below adds 10, giving 10 after the area data
			// and 20 after the tournament data.
			System.Threading.Thread.Sleep(CS_DELAY_VALUE);

			// 簡易取込データ 情報取得(所属地)
			DA::QueryEvaluators.SQL_SELb760 shozokuchiInfentity = 
				DA::CompetitionManagement.ExecuteSQL_SELb760();

			// This value is also passed to To2DObject as the adjustment, so that copy stops after
			// Columns.Count − columnCount = 2 columns. For example, a 4-column result gives a
			// 2-wide array with both columns filled.
			int columnCount = shozokuchiInfentity.ResultSet.Tables[0].Columns.Count - 2;
			int rowCount = shozokuchiInfentity.ResultSet.Tables[0].Rows.Count;
			object[,] wrtData = new object[rowCount, columnCount];

			To2DObject(shozokuchiInfentity.ResultSet.Tables[0], columnCount, ref wrtData);

			// 進捗値増分
			intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;

			// 進捗モニタ 全体
			ReportHalfWayInf("簡易取込用（所属地）のファイル出力処理を行っています。しばらくお待ち下さい。", intKoushinValue);
			System.Threading.Thread.Sleep(CS_DELAY_VALUE);

			exlParamExcelFile.AllWrite(
				CS_OUTPUT_POSITION_SHOZOKUCHI,
				rowCount,
				columnCount,
				wrtData
			);



			// 進捗モニタ 全体
			ReportHalfWayInf("簡易取込用（大会情報）データにアクセスしています。", intKoushinValue);
			System.Threading.Thread.Sleep(CS_DELAY_VALUE);

			// 簡易取込データ検索用パラメータ
			DA::QueryEvaluators.SQL_SELf007Parameters catchInfoParams = 
				new DA::QueryEvaluators.SQL_SELf007Parameters();
			catchInfoParams.TAIKAINO = ctdParamData.TaikaiNo;
			// 簡易取込データ 情報取得(大会情報)
			DA::QueryEvaluators.SQL_SELf007 taikaiInfentity = 
				DA::MixedTotal.ExecuteSQL_SELf007(catchInfoParams);

			// Fixed at 4 to match To2DObjectForTaiakiInf, which reads source columns 1, 0, 3 and
			// 4, so the result needs at least five columns.
			int intTaikaiColumnCount = 4;
			int intTaikaiRowCount = taikaiInfentity.ResultSet.Tables[0].Rows.Count;
			object[,] objTaikaiDataRow = new object[intTaikaiRowCount, intTaikaiColumnCount];

			To2DObjectForTaiakiInf(
				taikaiInfentity.ResultSet.Tables[0],
				ref objTaikaiDataRow
			);

			// 進捗値増分
			intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;

			// 進捗モニタ 全体
			ReportHalfWayInf("簡易取込用（大会情報）のファイル出力処理を行っています。しばらくお待ち下さい。", intKoushinValue);
			System.Threading.Thread.Sleep(CS_DELAY_VALUE);

			exlParamExcelFile.AllWrite(
				CS_OUTPUT_POSITION_TAIKAI,
				intTaikaiRowCount,
				intTaikaiColumnCount,
				objTaikaiDataRow
			);


			// 進捗値増分
			intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;

			// 進捗モニタ 全体
			ReportHalfWayInf("簡易取込用（競技）データにアクセスしています。", intKoushinValue);
			System.Threading.Thread.Sleep(CS_DELAY_VALUE);

			// The correction kind reads SELb763; otherwise SELb759. The male and female handling
			// below is identical in both branches.
			if (ctdParamData.SystemControlKB == CS_SYSTEM_CONTROL_KB_KONSEI)
			{
				// 簡易取込データ検索用パラメータ
				DA::QueryEvaluators.SQL_SELb763Parameters kyougiInfoParams = 
					new DA::QueryEvaluators.SQL_SELb763Parameters();
				kyougiInfoParams.TAIKAINO = ctdParamData.TaikaiNo;
				// 簡易取込データ 情報取得(競技:更正)
				DA::QueryEvaluators.SQL_SELb763 catchInfentity = 
					DA::CompetitionManagement.ExecuteSQL_SELb763(kyougiInfoParams);


				// Rows are split by SEIBETSUKB against the Male and Female codes of the Sexes
				// group; rows with any other value are written to neither block.
				DataRow[] rly_rows_Male = catchInfentity.ResultSet.Tables[0].Select("SEIBETSUKB = " + CG::CodeMap.GenericCodeMap.GroupOf("Sexes")["Male"].Code.ToString());
				DataRow[] rly_rows_Female = catchInfentity.ResultSet.Tables[0].Select("SEIBETSUKB = " + CG::CodeMap.GenericCodeMap.GroupOf("Sexes")["Female"].Code.ToString());

				// Only the first Columns.Count − 3 columns are copied per row; the trailing three
				// stay out of the sheet.
				int intColumnCount = catchInfentity.ResultSet.Tables[0].Columns.Count - CS_COLUMN_COUNT_AJUSTMENT_VALUE;
				int intRowCount_Male = rly_rows_Male.Length;
				int intRowCount_Female = rly_rows_Female.Length;
				// iGenInt is the output row index and iSetInt the output column index; iGenInt is
				// reset before the female loop.
				int iGenInt = 0;
				int iSetInt = 0;

				if (intRowCount_Male > 0)
				{
					object[,] objDataRow1 = new object[intRowCount_Male, intColumnCount];
					foreach (DataRow row in rly_rows_Male)
					{
						iSetInt = 0;
						foreach (DataColumn column in catchInfentity.ResultSet.Tables[0].Columns)
						{
							// Columns are copied in table order until intColumnCount is reached.
							objDataRow1[iGenInt, iSetInt] = row[column];

							iSetInt++;
							if (iSetInt.Equals(intColumnCount))
							{
								break;
							}
						}

						iGenInt++;
					}

					// 進捗値増分
					intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;

					// 進捗モニタ 全体
					ReportHalfWayInf("簡易取込用（競技－男子）出力処理を行っています。しばらくお待ち下さい。", intKoushinValue);
					System.Threading.Thread.Sleep(CS_DELAY_VALUE);

					// Men start at A2 and women at H2, so a men block wider than seven columns (A
					// to G) would run into the women block.
					exlParamExcelFile.AllWrite(
						CS_OUTPUT_POSITION_KYOUGI_MEN,
						intRowCount_Male,
						intColumnCount,
						objDataRow1
					);
				}

				if (intRowCount_Female > 0)
				{
					object[,] objDataRow2 = new object[intRowCount_Female, intColumnCount];
					iGenInt = 0;
					foreach (DataRow row in rly_rows_Female)
					{
						iSetInt = 0;
						foreach (DataColumn column in catchInfentity.ResultSet.Tables[0].Columns)
						{
							objDataRow2[iGenInt, iSetInt] = row[column];

							iSetInt++;
							if (iSetInt.Equals(intColumnCount))
							{
								break;
							}
						}

						iGenInt++;
					}

					// 進捗値増分
					intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;

					// 進捗モニタ 全体
					ReportHalfWayInf("簡易取込用（競技－女子）出力処理を行っています。しばらくお待ち下さい。", intKoushinValue);
					System.Threading.Thread.Sleep(CS_DELAY_VALUE);

					exlParamExcelFile.AllWrite(
						CS_OUTPUT_POSITION_KYOUGI_WOMEN,
						intRowCount_Female,
						intColumnCount,
						objDataRow2
					);
				}


				// One extra step of 10 when either sex has rows. For example, with both present
				// the total is 30 + 10 + 10 + 10 = 60.
				if (intRowCount_Male > 0 || intRowCount_Female > 0)
				{
					// 進捗値増分
					intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;
					// 進捗ﾊﾞｰ 全体進捗値一括増分
					ReportProgress(intKoushinValue);
				}
			}
			else
			{
				// 簡易取込データ検索用パラメータ
				DA::QueryEvaluators.SQL_SELb759Parameters kyougiInfoParams = 
					new DA::QueryEvaluators.SQL_SELb759Parameters();
				kyougiInfoParams.TAIKAINO = ctdParamData.TaikaiNo;
				// 簡易取込データ 情報取得(競技:通常)
				DA::QueryEvaluators.SQL_SELb759 catchInfentity = 
					DA::CompetitionManagement.ExecuteSQL_SELb759(kyougiInfoParams);


				// Same split by the Sexes group codes as the correction branch, applied to the
				// SELb759 result.
				DataRow[] rly_rows_Male = catchInfentity.ResultSet.Tables[0].Select("SEIBETSUKB = " + CG::CodeMap.GenericCodeMap.GroupOf("Sexes")["Male"].Code.ToString());
				DataRow[] rly_rows_Female = catchInfentity.ResultSet.Tables[0].Select("SEIBETSUKB = " + CG::CodeMap.GenericCodeMap.GroupOf("Sexes")["Female"].Code.ToString());

				int intColumnCount = catchInfentity.ResultSet.Tables[0].Columns.Count - CS_COLUMN_COUNT_AJUSTMENT_VALUE;
				int intRowCount_Male = rly_rows_Male.Length;
				int intRowCount_Female = rly_rows_Female.Length;
				int iGenInt = 0;
				int iSetInt = 0;

				// Same copy and write as the correction branch: men at A2, limited to the first
				// Columns.Count − 3 columns.
				if (intRowCount_Male > 0)
				{
					object[,] objDataRow1 = new object[intRowCount_Male, intColumnCount];
					foreach (DataRow row in rly_rows_Male)
					{
						iSetInt = 0;
						foreach (DataColumn column in catchInfentity.ResultSet.Tables[0].Columns)
						{
							objDataRow1[iGenInt, iSetInt] = row[column];

							iSetInt++;
							if (iSetInt.Equals(intColumnCount))
							{
								break;
							}
						}

						iGenInt++;
					}

					// 進捗値増分
					intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;

					// 進捗モニタ 全体
					ReportHalfWayInf("簡易取込用（競技－男子）出力処理を行っています。しばらくお待ち下さい。", intKoushinValue);
					System.Threading.Thread.Sleep(CS_DELAY_VALUE);

					exlParamExcelFile.AllWrite(
						CS_OUTPUT_POSITION_KYOUGI_MEN,
						intRowCount_Male,
						intColumnCount,
						objDataRow1
					);
				}

				// Women go to H2 and reuse the output row index from 0.
				if (intRowCount_Female > 0)
				{
					object[,] objDataRow2 = new object[intRowCount_Female, intColumnCount];
					iGenInt = 0;
					foreach (DataRow row in rly_rows_Female)
					{
						iSetInt = 0;
						foreach (DataColumn column in catchInfentity.ResultSet.Tables[0].Columns)
						{
							objDataRow2[iGenInt, iSetInt] = row[column];

							iSetInt++;
							if (iSetInt.Equals(intColumnCount))
							{
								break;
							}
						}

						iGenInt++;
					}

					// 進捗値増分
					intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;

					// 進捗モニタ 全体
					ReportHalfWayInf("簡易取込用（競技－女子）出力処理を行っています。しばらくお待ち下さい。", intKoushinValue);
					System.Threading.Thread.Sleep(CS_DELAY_VALUE);

					exlParamExcelFile.AllWrite(
						CS_OUTPUT_POSITION_KYOUGI_WOMEN,
						intRowCount_Female,
						intColumnCount,
						objDataRow2
					);
				}


				// Same extra step as the correction branch when either sex has rows.
				if (intRowCount_Male > 0 || intRowCount_Female > 0)
				{
					// 進捗値増分
					intKoushinValue += CS_PROGRESS_VALUE_BASE_INC;
					// 進捗ﾊﾞｰ 全体進捗値一括増分
					ReportProgress(intKoushinValue);
				}
			}

			// Returned so OutputKyougisha can continue the cumulative progress value, for example
			// 60, which becomes 70 after the competitor step.
			return intKoushinValue;
		}

		/// <summary>
		///     メソッド名  : To2DObjectForKyougisha (競技者取込情報の2次元配列ｵﾌﾞｼﾞｪｸﾄ変換)
		/// <para>
		///     説明        : ﾃﾞｰﾀﾃｰﾌﾞﾙの情報を2次元配列ｵﾌﾞｼﾞｪｸﾄﾃﾞｰﾀに変換する
		/// </para>
		/// </summary>
		/// <param name="dtbParamSource">変換対象ﾃﾞｰﾀﾃｰﾌﾞﾙ</param>
		/// <param name="ctdParamData">コンテキストデータ</param>
		/// <param name="objParamRefData">変換後ﾃﾞｰﾀ配列</param>
		private static void To2DObjectForKyougisha(DataTable dtbParamSource, ContextDataForPrint ctdParamData, ref object[,] objParamRefData)
		{
			// With N result columns, the record is at index N−4 and is the last column copied.
			// Entry time, recording kind and tournament number sit at N−3, N−2 and N−1. For N =
			// 12, indexes 0 to 8 are copied, and indexes 9, 10 and 11 feed the conversion.
			int intRowIndex = 0;
			int intGetIndex = dtbParamSource.Columns.Count - CS_COLUMN_COUNT_AJUSTMENT_VALUE;
			int entryTimeIndex = dtbParamSource.Columns.Count - CS_COLUMN_COUNT_AJUSTMENT_VALUE + 1;
			int recordingKbIndex = dtbParamSource.Columns.Count - CS_COLUMN_COUNT_AJUSTMENT_VALUE + 2;
			int taikaiNoIndex = dtbParamSource.Columns.Count;

			foreach (DataRow dtrRow in dtbParamSource.Rows)
			{
				int copyIdx = 0;

				// Missing or unparsable values become -1 for the record and int.MinValue for the
				// integers before the conversion.
				decimal ryouginsha_record = ToDecimal(dtrRow[intGetIndex - 1]);
				int entryTime = ToInteger(dtrRow[entryTimeIndex - 1]);
				int recordingKb = ToInteger(dtrRow[recordingKbIndex - 1]);
				int taikaiNo = ToInteger(dtrRow[taikaiNoIndex - 1]);

				// RecordingUnits turns the raw record into its display text using entry time,
				// recording kind and tournament number.
				string str = ctdParamData.RecordingUnits.ConvertDisplay(entryTime
					, ryouginsha_record
					, recordingKb
					, taikaiNo);

				// This writes back into the source DataRow, so the caller's table is changed, not
				// just the array.
				dtrRow[intGetIndex - 1] = str;

				foreach (DataColumn dtcColumn in dtbParamSource.Columns)
				{
					objParamRefData[intRowIndex, copyIdx] = dtrRow[dtcColumn];

					copyIdx++;

					//　文字列ｾｯﾄ
					if (copyIdx.Equals(intGetIndex))
					{
						// Stops before the trailing helper columns, so each array row is exactly
						// N−3 wide.
						break;
					}
				}

				intRowIndex++;
			}
		}

		/// <summary>
		///     メソッド名  : To2DObjectForTaiakiInf (競技者取込情報の2次元配列ｵﾌﾞｼﾞｪｸﾄ変換)
		/// <para>
		///     説明        : ﾃﾞｰﾀﾃｰﾌﾞﾙの情報を2次元配列ｵﾌﾞｼﾞｪｸﾄﾃﾞｰﾀに変換する
		/// </para>
		/// </summary>
		/// <param name="dtbParamSource">変換対象ﾃﾞｰﾀﾃｰﾌﾞﾙ</param>
		/// <param name="objParamRefData">変換後ﾃﾞｰﾀ配列</param>
		private static void To2DObjectForTaiakiInf(DataTable dtbParamSource, ref object[,] objParamRefData)
		{
			// Reorders the columns: output 0 comes from source 1, output 1 from source 0, and
			// outputs 2 and 3 from sources 3 and 4. Source column 2 is not copied.
			int intOffsetRowIndex = 0;

			foreach (DataRow dtrRow in dtbParamSource.Rows)
			{
				objParamRefData[intOffsetRowIndex, 0] = dtrRow[1];
				objParamRefData[intOffsetRowIndex, 1] = dtrRow[0];
				objParamRefData[intOffsetRowIndex, 2] = dtrRow[3];
				objParamRefData[intOffsetRowIndex, 3] = dtrRow[4];

				intOffsetRowIndex++;
			}
		}

		/// <summary>
		///     メソッド名  : To2DObject (情報の2次元配列ｵﾌﾞｼﾞｪｸﾄ変換)
		/// <para>
		///     説明        : ﾃﾞｰﾀﾃｰﾌﾞﾙの情報を2次元配列ｵﾌﾞｼﾞｪｸﾄﾃﾞｰﾀに変換する
		/// </para>
		/// </summary>
		/// <param name="dtbParamSource">変換対象ﾃﾞｰﾀﾃｰﾌﾞﾙ</param>
		/// <param name="intAjustmentColumnCount">補正する列数</param>
		/// <param name="objParamRefData">変換後ﾃﾞｰﾀ配列</param>
		private static void To2DObject(DataTable dtbParamSource, int intAjustmentColumnCount, ref object[,] objParamRefData)
		{
			// Copies the first Columns.Count − intAjustmentColumnCount columns of each row into
			// the array, row by row.
			int intRowIndex = 0;
			int intGetIndex = dtbParamSource.Columns.Count - intAjustmentColumnCount;

			foreach (DataRow dtrRow in dtbParamSource.Rows)
			{
				int copyIdx = 0;

				foreach (DataColumn dtcColumn in dtbParamSource.Columns)
				{
					objParamRefData[intRowIndex, copyIdx] = dtrRow[dtcColumn];

					copyIdx++;

					//　文字列ｾｯﾄ
					if (copyIdx.Equals(intGetIndex))
					{
						// Stops once that many columns are copied; the caller's array must be at
						// least that wide.
						break;
					}
				}

				intRowIndex++;
			}
		}

		/// <summary>
		///     メソッド名  : Access
		/// <para>
		///     説明        : 継承した子集約ﾙｰﾄ以外に集約ﾙｰﾄが存在する場合での,ﾊﾞｯｸｸﾞﾗｳﾝﾄﾞ処理(ﾍﾟｰｼﾞ印刷以外の)を定義する
		/// </para>
		/// </summary>
		/// <param name="acnParamAccessor">処理定義の為のﾃﾞﾘｹﾞｰﾄ</param>
		/// <param name="dtpParamData">処理に使用するﾃﾞｲﾘｹｰﾀｼｽﾍﾟｰｼﾞで言及可能なﾃﾞｰﾀｸﾗｽｲﾝｽﾀﾝｽ</param>
		/// <returns>無し</returns>
		private static void Access<DataType>(System.Action<ContextDataForPrint> acnParamAccessor, DataType dtpParamData) where DataType : ContextDataForPrint
		{
			//進捗モニタを足場に対して起動

			ST_STATUS_MON.BeginMonitor(dtpParamData.StringData[CS_CONTEXT_INDEX_MESSAGE_TITLE]);

			//ワーカーオブジェクト構築・起動

			BackgroundWorker wkrSubProcessing = new BackgroundWorker();

			// DoWork runs on a worker thread. It waits 100 ms, then calls the action with the
			// context passed to RunWorkerAsync, cast back from e.Argument.
			wkrSubProcessing.DoWork += delegate(object sender, DoWorkEventArgs e)
			{
				//画面漏れを100ms待ち、
				System.Threading.Thread.Sleep(100);
				//ﾊﾞｯｸｸﾞﾗｳﾝﾄﾞで処理し、
				acnParamAccessor(e.Argument as ContextDataForPrint);
			};

			// Captured by the completion handler so the error can be rethrown after the dialog
			// returns.
			Exception expOccurred = null;

			// e.Error holds any exception thrown in DoWork; EndMonitor is called whether or not
			// one occurred.
			wkrSubProcessing.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
			{
				if (e.Error != null)
				{
					expOccurred = e.Error;
					ReportNotice(e.Error.Message);
				}

				//進捗モニタを解除
				ST_STATUS_MON.EndMonitor();
			};

			// Started before ShowDialog, because ShowDialog blocks this thread until the monitor
			// closes. The single static monitor is reused for every call.
			wkrSubProcessing.RunWorkerAsync(dtpParamData);

			//進捗モニタを足場に対してモーダルとして表示し、
			ST_STATUS_MON.ShowDialog();

			//ﾊﾞｯｸｸﾞﾗｳﾝﾄﾞ処理で例外が発生していたら、例外を再スローする
			if (expOccurred != null)
			{
				// Rethrown on the calling thread after its message has already been written to the
				// monitor.
				throw expOccurred;
			}
		}

		#region ToCnvertRecord 競技記録変換処理

		/// <summary>
		/// DoubleParseをDecimalに変更したパターン
		/// 入力データに原本データとは異なる内容が返却される
		/// </summary>
		private static decimal ToDecimal(object objParamValue)
		{
			// Returns -1 for null, DBNull or text that does not parse. For example, "12.34" gives
			// 12.34 and "abc" gives -1; parsing uses the current culture.
			decimal decReturn = -1;

			if (objParamValue != null && objParamValue != DBNull.Value)
			{
				string strWork = objParamValue.ToString();

				if (!decimal.TryParse(strWork, out decReturn))
				{
					decReturn = -1;
				}
			}

			return decReturn;
		}

		/// <summary>
		/// Int32にパースするメソッドです
		/// 入力データに原本データとは異なる内容が返却される
		/// </summary>
		/// <returns>Int32にパースしたデータ</returns>
		private static int ToInteger(object objParamValue)
		{
			// Returns int.MinValue for null, DBNull or unparsable text. For example, "12" gives 12
			// and "12.5" gives int.MinValue.
			int intReturn = int.MinValue;

			if (objParamValue != null && objParamValue != DBNull.Value)
			{
				string strWork = objParamValue.ToString();

				if (!int.TryParse(strWork, out intReturn))
				{
					intReturn = int.MinValue;
				}
			}

			return intReturn;
		}

		#endregion


		#region ReportHalfWayInf 進捗変更

		/// <summary>
		/// TotalProgress  SetのみでGetはメソッドなし
		/// </summary>
		/// <remarks>
		/// 進捗モニタの全進捗値を再初期化して表示文字列を更新する
		/// </remarks>
		internal static int TotalProgress
		{
			// Set-only; it resets the monitor's total, and both input and output set it to 100
			// before reporting steps.
			set { ST_STATUS_MON.TotalProgress = value; }
		}

		/// <summary>
		/// stringと増分指定を引数にしたパターン
		/// </summary>
		/// <remarks>
		/// 進捗モニタの全体進捗度を増分するとともに表示文字列を更新する
		/// 前にReportProgressで加算された値も含める必要がある
		/// </remarks>
		internal static void ReportHalfWayInf(string strMessage, int intValue)
		{
			// Callers here pass cumulative values, such as 10, 60 and 70, with a status message.
			ST_STATUS_MON.HalfwayMonitor(strMessage, intValue);
		}

		#endregion


		#region 進捗バー

		/// <summary>
		/// 整数値を引数にしたパターン
		/// intValue値を引数にした進捗ﾊﾞｰの指定段階数増分
		/// </summary>
		/// <remarks>
		/// 進捗モニタの全体進捗度を増分する
		/// </remarks>
		internal static void ReportProgress(int step)
		{
			// Forwards a step to the shared monitor; OutputKyougisha sends 100 at the end and
			// OutputMasterData sends its running total.
			ST_STATUS_MON.ReportProgress(step);
		}

		internal static void ReportProgressRolling(int step)
		{
			// Forwards to the monitor's rolling progress report.
			ST_STATUS_MON.ReportProgressRolling(step);
		}

		internal static void ReportProgressValue(int value)
		{
			// Forwards a progress value to the shared monitor.
			ST_STATUS_MON.ReportProgressValue(value);
		}

		#endregion

		#region エラー処理

		/// <summary>
		/// Writes the message to the shared monitor's error area; both SetErrorMessage and Access
		/// use it.
		/// </summary>
		internal static void ReportNotice(string message)
		{
			ST_STATUS_MON.WriteError(message);
		}

		/// <summary>
		/// Formatted variant that passes the format and arguments through to the monitor.
		/// </summary>
		internal static void ReportNotice(string format, params object[] parameters)
		{
			ST_STATUS_MON.WriteError(format, parameters);
		}

		#endregion
	}
}
