/*
 * Loads master data for one tournament (m_TaikaiNo) from the database and turns the rows of an
 * entry workbook into in-memory entry, affiliation and affiliation-location records. GetMasterInf
 * fills the known locations, the tournament record and the per-sex event lists. SetEntryInf then
 * reads each sheet row, resolves its affiliation and location, and runs the per-row checks. Only
 * when no row is flagged does it assign competitor numbers with SetKyougishaNo and run the
 * whole-sheet steps. SetShozokuchiInf searches m_ShozokuchiInf_BaseDB, which only GetMasterInf
 * creates here, so GetMasterInf must run before SetEntryInf.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
	//----------------------------------------------------
	// プロジェクト定数定義 中種別コード
	//----------------------------------------------------
	using GENERIC_CODE_MAP = MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap;

	//----------------------------------------------------
	// プロジェクト定数定義 プライベート定数
	//----------------------------------------------------
	using Excel		= Microsoft.Office.Interop.Excel;

	using System;
	using System.Data;
	using System.Collections.Generic;

	using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
	using System.Windows.Forms;

	using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

	/// <summary>
	/// データ生成クラス
	/// </summary>
	/// <remarks>選択されたExcelファイルからデータベースへ、要素入力情報を生成する</remarks>
	internal partial class DataGenerator : DataGenerator_Base
	{
		/// <summary>
		/// Refreshes the master data kept on the instance: every affiliation location in the
		/// database, the tournament whose number is m_TaikaiNo, and that tournament's events split
		/// into a men's and a women's list. Each list is created on first use and cleared on later
		/// calls, so calling again replaces the data rather than appending to it.
		/// </summary>
		private void GetMasterInf()
		{
			//データベースにある全ての所属情報を変数に格納
			SQL_SELb760 expSELb760Data = CompetitionManagement.ExecuteSQL_SELb760();

			if ((m_ShozokuchiInf_BaseDB == null)) {
				m_ShozokuchiInf_BaseDB = new System.Collections.Generic.List<Excel_ShozokuchiInf>();
			}

			// Clearing keeps a repeated call from duplicating database rows; locations added later
			// by SetShozokuchiInf (SHINKI_FLAG true) are dropped here as well.
			m_ShozokuchiInf_BaseDB.Clear();
			Excel_ShozokuchiInf ekiShozokuchiInf = default(Excel_ShozokuchiInf);
			foreach (SQL_SELb760Unit ekiShozokuchiInfBase in expSELb760Data) {
				ekiShozokuchiInf = new Excel_ShozokuchiInf();
				ekiShozokuchiInf.SHOZOKUCHINO = ekiShozokuchiInfBase.SYOZOKUTINO;
				ekiShozokuchiInf.SHOZOKUMCHIEI = ekiShozokuchiInfBase.SYOZOKUTIMEI;
				ekiShozokuchiInf.SHOZOKUCHIMEI_KANA = ekiShozokuchiInfBase.SYOZOKUTIKANA;
				ekiShozokuchiInf.SHOZOKUCHI_PRINTNO = ekiShozokuchiInfBase.PRINTNO;
				// False marks a location that already exists in the database; SetShozokuchiInf
				// sets true on the locations it creates from sheet names.
				ekiShozokuchiInf.SHINKI_FLAG = false;

				m_ShozokuchiInf_BaseDB.Add(ekiShozokuchiInf);
			}

			//データベースにある大会情報を変数に格納
			SQL_SELf007Parameters p = new SQL_SELf007Parameters();
			p.TAIKAINO = m_TaikaiNo;
			SQL_SELf007 expSELf007Data = MixedTotal.ExecuteSQL_SELf007(p);
			if ((m_TaikaiInf_BaseDB == null)) {
				m_TaikaiInf_BaseDB = new SQL_SELf007Unit();
			}

			// Only the first row is copied, because the loop breaks after it. If the query returns
			// no rows, m_TaikaiInf_BaseDB keeps whatever it held before, or the empty unit created
			// just above.
			foreach (SQL_SELf007Unit TaikaiInfBase in expSELf007Data) {
				m_TaikaiInf_BaseDB.TAIKAINO = TaikaiInfBase.TAIKAINO;
				m_TaikaiInf_BaseDB.TAIKAIMEI = TaikaiInfBase.TAIKAIMEI;
				m_TaikaiInf_BaseDB.TAIKAIFLG = TaikaiInfBase.TAIKAIFLG;
				m_TaikaiInf_BaseDB.TAIKAIFLGSpecified = TaikaiInfBase.TAIKAIFLGSpecified;
				m_TaikaiInf_BaseDB.KAISI = TaikaiInfBase.KAISI;
				m_TaikaiInf_BaseDB.SYURYO = TaikaiInfBase.SYURYO;
				break;
				//ワンレコードのみの情報が取得できるため
			}

			//データベースにある[競技]情報を変数に格納(コスモス六感の場合)

			if ((m_SystemControlKB == 1)) {
				// When m_SystemControlKB is 1 the events come from the SELb763 query, otherwise
				// from SELb759. Both branches copy the same fields into new SQL_SELb759Unit
				// objects, so the two event lists always hold one type.
				SQL_SELb763Parameters param = new SQL_SELb763Parameters();
				param.TAIKAINO = m_TaikaiNo;
				SQL_SELb763 expSELb763Data = CompetitionManagement.ExecuteSQL_SELb763(param);

				//男子競技用変数初期化
				if ((m_KyougiInf_Mens_BaseDB == null)) {
					m_KyougiInf_Mens_BaseDB = new System.Collections.Generic.List<SQL_SELb759Unit>();
				}
				//女子競技用変数初期化
				if ((m_KyougiInf_WoMens_BaseDB == null)) {
					m_KyougiInf_WoMens_BaseDB = new System.Collections.Generic.List<SQL_SELb759Unit>();
				}

				// Cleared as well as created, so reloading for another tournament does not mix
				// events from the previous load.
				m_KyougiInf_Mens_BaseDB.Clear();
				m_KyougiInf_WoMens_BaseDB.Clear();

				// The men's pass skips only rows with the Female code, and the women's pass skips
				// only rows with the Male code. A row whose sex code is neither of the two
				// therefore lands in both lists.
				SQL_SELb759Unit ekiKyougi_Mens;
				SQL_SELb759Unit ekiKyougi_Womens;
				//データベースにある[競技]情報をループ
				foreach (SQL_SELb763Unit KyougiInfBase in expSELb763Data) {
					//データベースにある[競技]情報を各変数に格納（男子）
					if ((KyougiInfBase.SEIBETSUKB != GENERIC_CODE_MAP.GroupOf("Sexes").GetValue("Female").Code)) {
						ekiKyougi_Mens = new SQL_SELb759Unit();
						ekiKyougi_Mens.KYOGINO = KyougiInfBase.KYOGINO;
						ekiKyougi_Mens.KYOGINOSpecified = KyougiInfBase.KYOGINOSpecified;
						ekiKyougi_Mens.KYOGIMEI = KyougiInfBase.KYOGIMEI;
						ekiKyougi_Mens.KYOGISEISIKI = KyougiInfBase.KYOGISEISIKI;
						ekiKyougi_Mens.SYUMOKUKUBUN = KyougiInfBase.SYUMOKUKUBUN;
						ekiKyougi_Mens.SYUMOKUKUBUNSpecified = KyougiInfBase.SYUMOKUKUBUNSpecified;
						ekiKyougi_Mens.SYUBETUNO = KyougiInfBase.SYUBETUNO;
						ekiKyougi_Mens.SYUBETUNOSpecified = KyougiInfBase.SYUBETUNOSpecified;
						ekiKyougi_Mens.SEIBETSUKB = KyougiInfBase.SEIBETSUKB;
						ekiKyougi_Mens.SEIBETSUKBSpecified = KyougiInfBase.SEIBETSUKBSpecified;
						ekiKyougi_Mens.KIROKUKUBUN = KyougiInfBase.KIROKUKUBUN;
						ekiKyougi_Mens.KIROKUKUBUNSpecified = KyougiInfBase.KIROKUKUBUNSpecified;
						ekiKyougi_Mens.UCHIWAKE_SYUMOKUNO = KyougiInfBase.UCHIWAKE_SYUMOKUNO;
						ekiKyougi_Mens.UCHIWAKE_SYUMOKUNOSpecified = KyougiInfBase.UCHIWAKE_SYUMOKUNOSpecified;
						ekiKyougi_Mens.KONSEI_OYA_FLAG = KyougiInfBase.KONSEI_OYA_FLAG;
						ekiKyougi_Mens.KONSEI_OYA_FLAGSpecified = KyougiInfBase.KONSEI_OYA_FLAGSpecified;
						ekiKyougi_Mens.KONSEI_KO_FLAG = KyougiInfBase.KONSEI_KO_FLAG;
						ekiKyougi_Mens.KONSEI_KO_FLAGSpecified = KyougiInfBase.KONSEI_KO_FLAGSpecified;

						m_KyougiInf_Mens_BaseDB.Add(ekiKyougi_Mens);
					}
				}

				//データベースにある[競技]情報をループ
				foreach (SQL_SELb763Unit KyougiInfBase in expSELb763Data) {
					//データベースにある[競技]情報を各変数に格納（女子）
					if ((KyougiInfBase.SEIBETSUKB != GENERIC_CODE_MAP.GroupOf("Sexes").GetValue("Male").Code)) {
						// Second pass over the same result set. For example, a row with the Female
						// code was skipped by the first pass and is kept here.
						ekiKyougi_Womens = new SQL_SELb759Unit();
						ekiKyougi_Womens.KYOGINO = KyougiInfBase.KYOGINO;
						ekiKyougi_Womens.KYOGINOSpecified = KyougiInfBase.KYOGINOSpecified;
						ekiKyougi_Womens.KYOGIMEI = KyougiInfBase.KYOGIMEI;
						ekiKyougi_Womens.KYOGISEISIKI = KyougiInfBase.KYOGISEISIKI;
						ekiKyougi_Womens.SYUMOKUKUBUN = KyougiInfBase.SYUMOKUKUBUN;
						ekiKyougi_Womens.SYUMOKUKUBUNSpecified = KyougiInfBase.SYUMOKUKUBUNSpecified;
						ekiKyougi_Womens.SYUBETUNO = KyougiInfBase.SYUBETUNO;
						ekiKyougi_Womens.SYUBETUNOSpecified = KyougiInfBase.SYUBETUNOSpecified;
						ekiKyougi_Womens.SEIBETSUKB = KyougiInfBase.SEIBETSUKB;
						ekiKyougi_Womens.SEIBETSUKBSpecified = KyougiInfBase.SEIBETSUKBSpecified;
						ekiKyougi_Womens.KIROKUKUBUN = KyougiInfBase.KIROKUKUBUN;
						ekiKyougi_Womens.KIROKUKUBUNSpecified = KyougiInfBase.KIROKUKUBUNSpecified;
						ekiKyougi_Womens.UCHIWAKE_SYUMOKUNO = KyougiInfBase.UCHIWAKE_SYUMOKUNO;
						ekiKyougi_Womens.UCHIWAKE_SYUMOKUNOSpecified = KyougiInfBase.UCHIWAKE_SYUMOKUNOSpecified;
						ekiKyougi_Womens.KONSEI_OYA_FLAG = KyougiInfBase.KONSEI_OYA_FLAG;
						ekiKyougi_Womens.KONSEI_OYA_FLAGSpecified = KyougiInfBase.KONSEI_OYA_FLAGSpecified;
						ekiKyougi_Womens.KONSEI_KO_FLAG = KyougiInfBase.KONSEI_KO_FLAG;
						ekiKyougi_Womens.KONSEI_KO_FLAGSpecified = KyougiInfBase.KONSEI_KO_FLAGSpecified;
						m_KyougiInf_WoMens_BaseDB.Add(ekiKyougi_Womens);
					}
				}
				//データベースにある[競技]情報を変数に格納(コスモス六感の場合以外)
			} else {
				// Same two-pass split as above, but over SELb759 rows. These already have the
				// target type, yet each is still copied field by field into a new unit rather than
				// added directly.
				SQL_SELb759Parameters param = new SQL_SELb759Parameters();
				param.TAIKAINO = m_TaikaiNo;
				SQL_SELb759 expSELb759Data = CompetitionManagement.ExecuteSQL_SELb759(param);

				//男子競技用変数初期化
				if ((m_KyougiInf_Mens_BaseDB == null)) {
					m_KyougiInf_Mens_BaseDB = new System.Collections.Generic.List<SQL_SELb759Unit>();
				}
				//女子競技用変数初期化
				if ((m_KyougiInf_WoMens_BaseDB == null)) {
					m_KyougiInf_WoMens_BaseDB = new System.Collections.Generic.List<SQL_SELb759Unit>();
				}

				m_KyougiInf_Mens_BaseDB.Clear();
				m_KyougiInf_WoMens_BaseDB.Clear();

				SQL_SELb759Unit ekiKyougi_Mens;
				SQL_SELb759Unit ekiKyougi_Womens;
				//データベースにある[競技]情報をループ
				foreach (SQL_SELb759Unit KyougiInfBase in expSELb759Data) {
					//データベースにある[競技]情報を各変数に格納（男子）
					if ((KyougiInfBase.SEIBETSUKB != GENERIC_CODE_MAP.GroupOf("Sexes").GetValue("Female").Code)) {
						ekiKyougi_Mens = new SQL_SELb759Unit();
						ekiKyougi_Mens.KYOGINO = KyougiInfBase.KYOGINO;
						ekiKyougi_Mens.KYOGINOSpecified = KyougiInfBase.KYOGINOSpecified;
						ekiKyougi_Mens.KYOGIMEI = KyougiInfBase.KYOGIMEI;
						ekiKyougi_Mens.KYOGISEISIKI = KyougiInfBase.KYOGISEISIKI;
						ekiKyougi_Mens.SYUMOKUKUBUN = KyougiInfBase.SYUMOKUKUBUN;
						ekiKyougi_Mens.SYUMOKUKUBUNSpecified = KyougiInfBase.SYUMOKUKUBUNSpecified;
						ekiKyougi_Mens.SYUBETUNO = KyougiInfBase.SYUBETUNO;
						ekiKyougi_Mens.SYUBETUNOSpecified = KyougiInfBase.SYUBETUNOSpecified;
						ekiKyougi_Mens.SEIBETSUKB = KyougiInfBase.SEIBETSUKB;
						ekiKyougi_Mens.SEIBETSUKBSpecified = KyougiInfBase.SEIBETSUKBSpecified;
						ekiKyougi_Mens.KIROKUKUBUN = KyougiInfBase.KIROKUKUBUN;
						ekiKyougi_Mens.KIROKUKUBUNSpecified = KyougiInfBase.KIROKUKUBUNSpecified;
						ekiKyougi_Mens.UCHIWAKE_SYUMOKUNO = KyougiInfBase.UCHIWAKE_SYUMOKUNO;
						ekiKyougi_Mens.UCHIWAKE_SYUMOKUNOSpecified = KyougiInfBase.UCHIWAKE_SYUMOKUNOSpecified;
						ekiKyougi_Mens.KONSEI_OYA_FLAG = KyougiInfBase.KONSEI_OYA_FLAG;
						ekiKyougi_Mens.KONSEI_OYA_FLAGSpecified = KyougiInfBase.KONSEI_OYA_FLAGSpecified;
						ekiKyougi_Mens.KONSEI_KO_FLAG = KyougiInfBase.KONSEI_KO_FLAG;
						ekiKyougi_Mens.KONSEI_KO_FLAGSpecified = KyougiInfBase.KONSEI_KO_FLAGSpecified;

						m_KyougiInf_Mens_BaseDB.Add(ekiKyougi_Mens);
					}
				}

				//データベースにある[競技]情報をループ
				foreach (SQL_SELb759Unit KyougiInfBase in expSELb759Data) {
					//データベースにある[競技]情報を各変数に格納（女子）
					if ((KyougiInfBase.SEIBETSUKB != GENERIC_CODE_MAP.GroupOf("Sexes").GetValue("Male").Code)) {
						ekiKyougi_Womens = new SQL_SELb759Unit();
						ekiKyougi_Womens.KYOGINO = KyougiInfBase.KYOGINO;
						ekiKyougi_Womens.KYOGINOSpecified = KyougiInfBase.KYOGINOSpecified;
						ekiKyougi_Womens.KYOGIMEI = KyougiInfBase.KYOGIMEI;
						ekiKyougi_Womens.KYOGISEISIKI = KyougiInfBase.KYOGISEISIKI;
						ekiKyougi_Womens.SYUMOKUKUBUN = KyougiInfBase.SYUMOKUKUBUN;
						ekiKyougi_Womens.SYUMOKUKUBUNSpecified = KyougiInfBase.SYUMOKUKUBUNSpecified;
						ekiKyougi_Womens.SYUBETUNO = KyougiInfBase.SYUBETUNO;
						ekiKyougi_Womens.SYUBETUNOSpecified = KyougiInfBase.SYUBETUNOSpecified;
						ekiKyougi_Womens.SEIBETSUKB = KyougiInfBase.SEIBETSUKB;
						ekiKyougi_Womens.SEIBETSUKBSpecified = KyougiInfBase.SEIBETSUKBSpecified;
						ekiKyougi_Womens.KIROKUKUBUN = KyougiInfBase.KIROKUKUBUN;
						ekiKyougi_Womens.KIROKUKUBUNSpecified = KyougiInfBase.KIROKUKUBUNSpecified;
						ekiKyougi_Womens.UCHIWAKE_SYUMOKUNO = KyougiInfBase.UCHIWAKE_SYUMOKUNO;
						ekiKyougi_Womens.UCHIWAKE_SYUMOKUNOSpecified = KyougiInfBase.UCHIWAKE_SYUMOKUNOSpecified;
						ekiKyougi_Womens.KONSEI_OYA_FLAG = KyougiInfBase.KONSEI_OYA_FLAG;
						ekiKyougi_Womens.KONSEI_OYA_FLAGSpecified = KyougiInfBase.KONSEI_OYA_FLAGSpecified;
						ekiKyougi_Womens.KONSEI_KO_FLAG = KyougiInfBase.KONSEI_KO_FLAG;
						ekiKyougi_Womens.KONSEI_KO_FLAGSpecified = KyougiInfBase.KONSEI_KO_FLAGSpecified;
						m_KyougiInf_WoMens_BaseDB.Add(ekiKyougi_Womens);
					}
				}
			}
		}

		/// <summary>
		/// DataSet内容
		/// </summary>
		/// <param name="exlParamExcelFile"></param>
		/// <remarks>Excelで入力された内容を、各変数に格納する</remarks>
		//入力シートの行数を最終行まで取得し、変数に値格納
		private int SetEntryInf(ExcelExClass exlParamExcelFile)
		{
			// Rows are processed in sheet order. blnExistsErrors records whether any row was
			// flagged by the per-row checks, and it decides between running the whole-sheet steps
			// and returning 0.
			bool blnExistsErrors = false;

			//取り込み件数
			int iCntImportData = 0;

			//チーム用シーケンスNo.
			int iCntSeqForTeam = 0;

			// Each working list is created here if it does not exist yet.
			if ((m_ShozokuInfInExcel == null)) {
				m_ShozokuInfInExcel = new System.Collections.Generic.List<Excel_ShozokuInf>();
			}

			if ((m_EntryInfInExcel == null)) {
				m_EntryInfInExcel = new System.Collections.Generic.List<Excel_EntryInf>();
			}

			if ((m_EntryInfInExcel_TeamInf == null)) {
				m_EntryInfInExcel_TeamInf = new System.Collections.Generic.List<Excel_EntryInf>();
			}

			if ((m_EntryInfInExcel_DetailInTeam == null)) {
				m_EntryInfInExcel_DetailInTeam = new System.Collections.Generic.List<Excel_EntryInf>();
			}

			if ((m_EntryInfInExcel_KonseiKyougishaInf == null)) {
				m_EntryInfInExcel_KonseiKyougishaInf = new System.Collections.Generic.List<Excel_EntryInf>();
			}

			if ((m_LaneInfInExcel == null)) {
				m_LaneInfInExcel = new System.Collections.Generic.List<Excel_LaneInf>();
			}

			if ((m_KumiInfInExcel == null)) {
				m_KumiInfInExcel = new System.Collections.Generic.List<Excel_KumiInf>();
			}

			if ((m_RoundInfInExcel == null)) {
				m_RoundInfInExcel = new System.Collections.Generic.List<Excel_RoundInf>();
			}

			// Results of a previous import are discarded before the sheet is read.
			m_ShozokuInfInExcel.Clear();
			m_EntryInfInExcel.Clear();
			m_EntryInfInExcel_TeamInf.Clear();
			m_EntryInfInExcel_DetailInTeam.Clear();
			m_LaneInfInExcel.Clear();
			m_KumiInfInExcel.Clear();
			m_RoundInfInExcel.Clear();

			// タイトルのチェック
			if ((ExistsTitleRow(exlParamExcelFile) == false)) {
				// Sheet-structure checks run before any row is turned into an entry. Each failure
				// aborts the import with a plain Exception carrying the matching message constant.
				throw new System.Exception(CS_MSG_ERROR_TITLE_ROW);
			}

			// 所属番号列のチェック
			if ((ExistsShozokuNoColumn(exlParamExcelFile) == false)) {
				throw new System.Exception(string.Format(CS_MSG_ERROR_TITLE_COLUMN_SHOZOKUNO, CS_ENTRYINF_TITLE_SHOZOKUNO));
			}

			// サンプル行のチェック
			if ((ExistsSampleRow(exlParamExcelFile) == false)) {
				throw new System.Exception(CS_MSG_ERROR_NOTHING_SAMPLEROW);
			}

			//最大行数取得
			int intMaxRowCnt = GetMaxRowCount(exlParamExcelFile);

			// GetEntryInf fills this new, empty list from the sheet rows up to intMaxRowCnt.
			System.Collections.Generic.List<SQL_SELb758Unit> listEntryInf = new System.Collections.Generic.List<SQL_SELb758Unit>();
			GetEntryInf(intMaxRowCnt, exlParamExcelFile, ref listEntryInf);

			int colCount = 0;
			// colCount comes back through ref. When the flag is set and colCount differs from the
			// number of rows read, the sheet is rejected. Because the flag is a single value,
			// every row then uses the same mode: either the sheet's affiliation numbers or
			// matching by name.
			bool flgExistInputShozokuNo = ExistsInputShozokuNo(listEntryInf, ref colCount);

			if ((flgExistInputShozokuNo == true) && (listEntryInf.Count != colCount)) {
				throw new System.Exception(CS_MSG_ERROR_SHOZOKUNO_KONZAI);
			}

			Excel_EntryInf ekiEntryInf;
			foreach (SQL_SELb758Unit ekiEntryInfBase in listEntryInf) {
				ekiEntryInf = new Excel_EntryInf();

				iCntImportData += 1;

				//出場者情報
				ekiEntryInf.TAIKAINO = m_TaikaiNo;
				// SEQ is the 1-based position of the row among those read, so the third row gets
				// 3. It is unique per row, and SetKyougishaNo finds entries and lane records again
				// by this value.
				ekiEntryInf.SEQ = iCntImportData;
				// -1 stands until a competitor number is assigned: by the team counter below for
				// team rows, or by SetKyougishaNo after the loop for all other rows.
				ekiEntryInf.KYOUGISHANO = -1;
				ekiEntryInf.NUMBER = ekiEntryInfBase.NUMBER;
				ekiEntryInf.KYOUGISHAMEI = ekiEntryInfBase.KYOGISYAMEI;
				ekiEntryInf.KYOUGISHAMEI_KANA = ekiEntryInfBase.KYOGISYAKANA;
				ekiEntryInf.KYOUGISHAMEI_E = ekiEntryInfBase.KYOGISYAMEI_E;
				ekiEntryInf.SEIBETSU = ekiEntryInfBase.SEIBETU;
				ekiEntryInf.GAKUNEN = ekiEntryInfBase.GAKUNEN;
				ekiEntryInf.SEINEN = ekiEntryInfBase.SEINEN;
				ekiEntryInf.GAPPI = ekiEntryInfBase.GAPPI;
				ekiEntryInf.JAAFID = ekiEntryInfBase.RIKUREN;
				ekiEntryInf.KOJIN_SHOZOKUCHIMEI = ekiEntryInfBase.KOJINSYOZOKUTIMEI;
				ekiEntryInf.KYOUGISHA_COUNTRY = ekiEntryInfBase.COUNTRY;
				ekiEntryInf.SHOZOKUMEI = ekiEntryInfBase.SYOZOKUMEI;
				ekiEntryInf.SHOZOKUMEI_RYAKU = ekiEntryInfBase.SYOZOKURYAKU;
				ekiEntryInf.SHOZOKUMEI_KANA = ekiEntryInfBase.SYOZOKUKANA;
				ekiEntryInf.SHOZOKUMEI_E = ekiEntryInfBase.SYOZOKUMEI_E;

				//所属コード=指定 OR 所属コード=自動入力 の判断
				if ((flgExistInputShozokuNo == false)) {
					// Without sheet numbers, affiliations are matched by full name and short name,
					// and new ones are numbered in order of first appearance.
					ekiEntryInf.SHOZOKUNO = SetShozokuInf(ekiEntryInf);
				} else {
					// The sheet value is stored first because SetShozokuInfByShozokuNo looks the
					// affiliation up by the entry's SHOZOKUNO.
					ekiEntryInf.SHOZOKUNO = ekiEntryInfBase.SYOZOKUNO1;
					ekiEntryInf.SHOZOKUNO = SetShozokuInfByShozokuNo(ekiEntryInf);
				}

				ekiEntryInf.SHOZOKU_SHOZOKUCHIMEI = ekiEntryInfBase.SYOZOKUTIMEI;
				// Must follow the SHOZOKUNO assignment. SetShozokuchiInf writes the location
				// number back into the affiliation found by that number, replacing the SHOZOKUTINO
				// that was copied from this entry before it had been set.
				ekiEntryInf.SHOZOKUTINO = SetShozokuchiInf(ekiEntryInf);

				ekiEntryInf.TEAMMEI = ekiEntryInfBase.TEAMMEI;

				ekiEntryInf.SANKA_KYOUGIMEI = ekiEntryInfBase.KYOGIMEI;
				ekiEntryInf.SANKA_KYOUGINO = GetKyougiNo(ekiEntryInf.SEIBETSUKB, ekiEntryInfBase.KYOGIMEI);
				ekiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE = ekiEntryInfBase.ROUNDMEI;
				ekiEntryInf.IS_SANKA_KYOUGI_KONSEIKYOUGI_OYA = IsKonseiKyougi_Oya(ekiEntryInf.SEIBETSUKB, ekiEntryInfBase.KYOGIMEI);
				ekiEntryInf.IS_SANKA_KYOUGI_KONSEIKYOUGI_KO = IsKonseiKyougi_Ko(ekiEntryInf.SEIBETSUKB, ekiEntryInfBase.KYOGIMEI);
				// SANKAKYOUGI_SUBNO stays 0 except for child events of a composite event, where
				// GetKyougiSubNo supplies it. SetKyougishaNo uses it as its last sort key.
				ekiEntryInf.SANKAKYOUGI_SUBNO = 0;

				if ((ekiEntryInf.IS_SANKA_KYOUGI_KONSEIKYOUGI_KO)) {
					ekiEntryInf.SANKAKYOUGI_SUBNO = GetKyougiSubNo(ekiEntryInf.SEIBETSUKB, ekiEntryInfBase.KYOGIMEI);
				}

				ekiEntryInf.SANKAKYOUGI_KUMINO_BASE = ekiEntryInfBase.KUMINO;
				ekiEntryInf.SANKAKYOUGI_LANENO_BASE = ekiEntryInfBase.LANE;
				ekiEntryInf.SANKAKYOUGI_OPENFLAG_BASE = ekiEntryInfBase.OPENFLG;
				ekiEntryInf.SANKAKYOUGI_KIROKU_BASE = ekiEntryInfBase.KIROKU;

				ekiEntryInf.SANKA_KYOUGI_SHUMOKUKB = GetShumokuKB(ekiEntryInf.SEIBETSUKB, ekiEntryInfBase.KYOGIMEI);
				//Excelの値を、[DB記録]形式に変換。
				ekiEntryInf.SANKAKYOGI_KIROKU_DBTYPE = ToFormatDBKiroku(ekiEntryInf, false);

				//出力用変数.[団体名]が存在するなら
				if ((ekiEntryInf.IS_TEAM)) {
					// Team rows are numbered by their own counter: the first team row gets 1, the
					// second 2. That number serves as both competitor number and team number.
					iCntSeqForTeam += 1;

					ekiEntryInf.KYOUGISHANO = iCntSeqForTeam;
					ekiEntryInf.TEAMNO = iCntSeqForTeam;
					ekiEntryInf.TEAMMEI_RYAKU = ekiEntryInfBase.TEAMRYAKU;
					ekiEntryInf.TEAMMEI_KANA = ekiEntryInfBase.TEAMKANA;
					ekiEntryInf.TEAMMEI_E = ekiEntryInfBase.TEAMMEI_E;
					// The location name is the same as in the earlier call for this row, so the
					// location created or found there is found again and its number returned.
					ekiEntryInf.TEAM_SHOZOKUTINO = SetShozokuchiInf(ekiEntryInf);
					ekiEntryInf.TEAM_COUNTRY = ekiEntryInfBase.TEAMCOUNTRY;
					// A team row counts as a single participation, so its sequence is fixed at 1.
					// SetKyougishaNo skips team rows and does not change it.
					ekiEntryInf.SANKAKYOGI_SEQ = 1;
				}

				//入力データチェック

				//一定のプロパティが設定されていないときにエラーメッセージを取得
				//必須チェック
				ConfirmRequire(iCntSeqForTeam, ref ekiEntryInf);

				//使用可能文字チェック
				//入力フォーマットチェック
				ConfirmVaildity_Format(iCntSeqForTeam, ref ekiEntryInf);

				//文字数チェック
				ConfirmVaildity_Length(iCntSeqForTeam, ref ekiEntryInf);

				//チェックのロジック
				ConfirmValidity(iCntSeqForTeam, ref ekiEntryInf);

				//警告チェック
				ConfirmValidity_Warn(iCntSeqForTeam, ref ekiEntryInf);

				// Any row flagged by the five checks above switches off the whole-sheet steps
				// after the loop. The row is still added to m_EntryInfInExcel below.
				if ((ekiEntryInf.ERROR_KYOUGISHA)) {
					blnExistsErrors = true;
				}

				//[団体名]が存在するなら
				//団体情報が存在する場合、[団体情報]クラスに保存する
				if ((ekiEntryInf.IS_TEAM) && ExistsKyougisha_Team(ekiEntryInf) == false) {
					// Only a row for which ExistsKyougisha_Team returns false is kept as a team
					// record, and only that row gets the team-only format and length checks.
					m_EntryInfInExcel_TeamInf.Add(ekiEntryInf);

					// 団体情報は入力フォーマットチェック追加
					ConfirmVaildity_FormatForTeam(iCntSeqForTeam, ref ekiEntryInf);

					// 団体情報は文字数チェック追加
					ConfirmVaildity_LengthForTeam(iCntSeqForTeam, ref ekiEntryInf);
				}

				//[構成]競技情報を持っているなら
				if ((ekiEntryInf.IS_SANKA_KYOUGI_KONSEIKYOUGI_OYA) 
							|| (ekiEntryInf.IS_SANKA_KYOUGI_KONSEIKYOUGI_KO)) {
					//[構成]競技情報保管への進入
					m_EntryInfInExcel_KonseiKyougishaInf.Add(ekiEntryInf);
				}

				//特定条件(番変登録競技者を持っているなら)
				if ((IsBanhenTourokuKyougisha(ekiEntryInf))) {
					// SetKyougishaNo later finds the lane record with this row's SEQ and copies
					// the competitor number into it, so the lane record must be made here during
					// the loop.
					ekiEntryInf.BANHEN_TOUROKU_FLAG = true;

					//追加
					SetLaneInf(ekiEntryInf);
				}

				// Every row is kept in sheet order, whether it is valid or not.
				m_EntryInfInExcel.Add(ekiEntryInf);
			}

			// The whole-sheet steps run only when no row was flagged. SetKyougishaNo comes first,
			// so every step after it works on entries that already carry their final competitor
			// numbers.
			if ((blnExistsErrors == false)) {
				//競技者No
				SetKyougishaNo();

				//チーム内への詳細情報設定
				SetDetailInTeamInf();

				ConfirmVaildityKonseiKyougisha();   //妥当性チェック=構成競技者

				// Heat and round data are built only when IS_BANHENTOUROKU is set, and before the
				// duplicate, location and team checks.
				if ((IS_BANHENTOUROKU)) {
					//組だて情報
					SetKumiInf();
					//ラウンド情報
					SetRoundInf();
				}

				//重複競技者チェック
				ConfirmVailidtyDuplicatedKyougisha();
				//未登録の所属地が存在するチェック
				ConfirmVailidtyDefShozokuchi();

				//団体内チェック
				ConfirmValidityForTeam();

				if ((IS_BANHENTOUROKU)) {
					ConfirmRequireBanhen();     //妥当性チェック=番変登録
					ConfirmValidityBanhen();
				}

				//取り込めたSheetの行数をReturnに設定
				iCntImportData = m_EntryInfInExcel.Count;

			} else {
				//エラーが発生したなら件数を0件にする
				iCntImportData = 0;
			}

			// Returns the number of rows read when no row was flagged, and 0 otherwise. For
			// example, 40 rows with one flagged row return 0, while all 40 entries stay in
			// m_EntryInfInExcel.
			return iCntImportData;
		}

		/// <summary>
		/// 所属地情報を管理するList[Excel_ShozokuchiInf]型を作る
		/// </summary>
		/// <param name="kgiParamSource">所属地情報が生成する基になるExcel上のエントリー情報</param>
		/// <remarks>エクセルファイル上の所属地名に対応する所属地情報を取得する。
		/// 取得できなかったら新しく所属地情報を作る</remarks>
		/// <returns>生成した所属地番号</returns>
		private int SetShozokuchiInf(Excel_EntryInf kgiParamSource)
		{
			// Returns -1 when the entry has no location name. Otherwise it returns the number of
			// the location whose name equals the entry's exactly (string.Equals, case-sensitive),
			// creating that location when none exists.
			int intShozokuchiNo = -1;
			int intShozokuchiPrintNo = -1;

			//所属地名が存在しないなら
			if (string.IsNullOrEmpty(kgiParamSource.SHOZOKU_SHOZOKUCHIMEI)) {
				return intShozokuchiNo;
			}

			//所属地名から所属地情報[Excel_Shozokuchi]を探します
			Excel_ShozokuchiInf algShozokuchiInf_BaseDB = m_ShozokuchiInf_BaseDB.Find(n => n.SHOZOKUMCHIEI.Equals(kgiParamSource.SHOZOKU_SHOZOKUCHIMEI));

			//存在しないなら
			//追加
			if ((algShozokuchiInf_BaseDB == null)) {
				//[所属地]情報を作りながら、先に[所属地]番号と[印刷用]番号を作る

				intShozokuchiNo = GetNextShozokuchiNo();
				// A new location takes the next location number and print number. It is added to
				// m_ShozokuchiInf_BaseDB with SHINKI_FLAG true, so a later row with the same name
				// finds it instead of creating another.
				intShozokuchiPrintNo = GetNextShozokuchiPrintNo();

				Excel_ShozokuchiInf ekiShozokuchiInf = new Excel_ShozokuchiInf();
				ekiShozokuchiInf.SHOZOKUCHINO = intShozokuchiNo;
				ekiShozokuchiInf.SHOZOKUMCHIEI = kgiParamSource.SHOZOKU_SHOZOKUCHIMEI;
				// The entry carries no kana reading for the location, so it is left empty.
				ekiShozokuchiInf.SHOZOKUCHIMEI_KANA = string.Empty;
				ekiShozokuchiInf.SHOZOKUCHI_PRINTNO = intShozokuchiPrintNo;
				ekiShozokuchiInf.SHINKI_FLAG = true;

				m_ShozokuchiInf_BaseDB.Add(ekiShozokuchiInf);
			}

			//存在するならり[所属地情報]から所属地番号を求める
			if ((algShozokuchiInf_BaseDB != null)) {
				// For a location already known, from the database or from an earlier row, its
				// existing number is used.
				intShozokuchiNo = algShozokuchiInf_BaseDB.SHOZOKUCHINO;
			}

			//所属情報に所属地番号を設定
			Excel_ShozokuInf ekiShozokuInf = m_ShozokuInfInExcel.Find(n => n.SHOZOKUNO.Equals(kgiParamSource.SHOZOKUNO));

			// The location number is also written into the affiliation whose number equals the
			// entry's SHOZOKUNO. If no such affiliation exists, only the return value carries the
			// number.
			if ((ekiShozokuInf != null)) {
				ekiShozokuInf.SHOZOKUCHINO = intShozokuchiNo;
			}

			return intShozokuchiNo;
		}

		/// <summary>
		/// 所属情報を管理するList[Excel_ShozokuInf]型を作る
		/// </summary>
		/// <param name="kgiParamSource">所属情報が生成する基になるExcel上のエントリー情報</param>
		/// <remarks>エクセルファイル上の所属団体名に対応する所属情報を取得する。
		/// 取得できなかったら新しく所属情報を作る</remarks>
		/// <returns>生成した所属番号</returns>
		private int SetShozokuInf(Excel_EntryInf kgiParamSource)
		{
			// An affiliation matches only when both its name and its short name equal the entry's.
			// The same name with a different short name yields a separate affiliation.
			int intShozokuNo = -1;
			Excel_ShozokuInf algShozokuInfInExcel = m_ShozokuInfInExcel.Find(n => n.SHOZOKUMEI.Equals(kgiParamSource.SHOZOKUMEI) && n.SHOZOKUMEI_RYAKU.Equals(kgiParamSource.SHOZOKUMEI_RYAKU));

			//所属情報 存在しないなら
			if ((algShozokuInfInExcel == null)) {
				// New numbers are the list size plus one, and the list is cleared at the start of
				// SetEntryInf. Affiliations are therefore numbered 1, 2, 3 in order of first
				// appearance; with two already stored, the next new one gets 3.
				intShozokuNo = m_ShozokuInfInExcel.Count + 1;

				Excel_ShozokuInf ekiShozokuInfInExcel = new Excel_ShozokuInf();
				ekiShozokuInfInExcel.TAIKAINO = kgiParamSource.TAIKAINO;
				ekiShozokuInfInExcel.SHOZOKUNO = intShozokuNo;
				// When this runs from SetEntryInf, the entry's SHOZOKUTINO has not been set yet.
				// SetShozokuchiInf overwrites the affiliation's location number right afterwards.
				ekiShozokuInfInExcel.SHOZOKUCHINO = kgiParamSource.SHOZOKUTINO;
				ekiShozokuInfInExcel.SHOZOKUMEI = kgiParamSource.SHOZOKUMEI;
				ekiShozokuInfInExcel.SHOZOKUMEI_KANA = kgiParamSource.SHOZOKUMEI_KANA;
				ekiShozokuInfInExcel.SHOZOKUMEI_RYAKU = kgiParamSource.SHOZOKUMEI_RYAKU;
				// The formal name is filled from the same name value as SHOZOKUMEI.
				ekiShozokuInfInExcel.SHOZOKUMEI_SEISHIKI = kgiParamSource.SHOZOKUMEI;
				ekiShozokuInfInExcel.SHOZOKUMEI_E = kgiParamSource.SHOZOKUMEI_E;
				m_ShozokuInfInExcel.Add(ekiShozokuInfInExcel);
			}

			//存在するなら
			if ((algShozokuInfInExcel != null)) {
				intShozokuNo = algShozokuInfInExcel.SHOZOKUNO;
			}

			return intShozokuNo;
		}

		/// <summary>
		/// 所属情報を管理するList[Excel_ShozokuInf]型を作る
		/// </summary>
		/// <param name="kgiParamSource">所属情報が生成する基になるExcel上のエントリー情報</param>
		/// <remarks>エクセルファイルのCの所属番号に対応する所属情報を取得する。
		/// 取得できなかったら新しく所属情報を作る</remarks>
		/// <returns>生成した所属番号</returns>
		private int SetShozokuInfByShozokuNo(Excel_EntryInf kgiParamSource)
		{
			// Looks up by number only. The first row carrying a given number defines that
			// affiliation's names, and later rows with the same number reuse it even if their
			// names differ.
			int intShozokuNo = -1;
			Excel_ShozokuInf algShozokuInfInExcel = m_ShozokuInfInExcel.Find(n => (n.SHOZOKUNO == kgiParamSource.SHOZOKUNO));

			//所属情報が存在しないなら
			if ((algShozokuInfInExcel == null)) {
				//C列の数値をそのまま格納する
				intShozokuNo = kgiParamSource.SHOZOKUNO;

				// The sheet number is kept as it is, so numbers can be sparse, such as 5 and 12,
				// unlike the 1, 2, 3 sequence built by SetShozokuInf.
				Excel_ShozokuInf ekiShozokuInfInExcel = new Excel_ShozokuInf();
				ekiShozokuInfInExcel.TAIKAINO = kgiParamSource.TAIKAINO;
				ekiShozokuInfInExcel.SHOZOKUNO = intShozokuNo;
				ekiShozokuInfInExcel.SHOZOKUCHINO = kgiParamSource.SHOZOKUTINO;
				ekiShozokuInfInExcel.SHOZOKUMEI = kgiParamSource.SHOZOKUMEI;
				ekiShozokuInfInExcel.SHOZOKUMEI_KANA = kgiParamSource.SHOZOKUMEI_KANA;
				ekiShozokuInfInExcel.SHOZOKUMEI_RYAKU = kgiParamSource.SHOZOKUMEI_RYAKU;
				ekiShozokuInfInExcel.SHOZOKUMEI_SEISHIKI = kgiParamSource.SHOZOKUMEI;
				ekiShozokuInfInExcel.SHOZOKUMEI_E = kgiParamSource.SHOZOKUMEI_E;
				m_ShozokuInfInExcel.Add(ekiShozokuInfInExcel);
			}

			//存在するなら
			if ((algShozokuInfInExcel != null)) {
				intShozokuNo = algShozokuInfInExcel.SHOZOKUNO;
			}

			return intShozokuNo;
		}

		/// <summary>
		/// 競技者Noを付ける
		/// </summary>
		/// <remarks>基となるエントリー情報に参加番号を作り直接付けていく</remarks>
		private void SetKyougishaNo()
		{
			// Gives each non-team entry a competitor number and a participation sequence. Entries
			// are sorted so that rows with the same number, name and affiliation sit together, and
			// consecutive rows in such a run share one number from GetNextKyougishaNo.
			int iCntSeq = 0;
			int iCntKyougishaNo = 0;

			// strNumber, strKyougisha and iCntShozokuNo hold the key of the previous row. iCntSeq
			// is the next sequence to hand out, with 0 meaning none has been handed out yet.
			string strNumber = string.Empty;
			string strKyougisha = string.Empty;
			int iCntShozokuNo = 0;

			//m_EntryInfInExcel のデータリスト化
			System.Collections.Generic.List<Excel_EntryInf> newEntryInfInExcel = new System.Collections.Generic.List<Excel_EntryInf>(m_EntryInfInExcel);
			//団体以外
			System.Collections.Generic.List<Excel_EntryInf> ekiExcelEntryInf = newEntryInfInExcel.FindAll(n => !n.IS_TEAM);

			//未取得なら以下省略
			if ((ekiExcelEntryInf == null)) {
				return;
			}

			// Sort order is NUMBER, then name (both by string.Compare), then affiliation number,
			// event number and sub number. List.Sort is not stable, so rows equal on all five keys
			// keep no guaranteed order.
			ekiExcelEntryInf.Sort(delegate (Excel_EntryInf cmp1, Excel_EntryInf cmp2) {
				int result = 0;

				//番号
				result = string.Compare(cmp1.NUMBER, cmp2.NUMBER);
				if (result != 0)
					return result;

				//競技者名
				result = string.Compare(cmp1.KYOUGISHAMEI, cmp2.KYOUGISHAMEI);
				if (result != 0)
					return result;

				//所属番号
				result = cmp1.SHOZOKUNO - cmp2.SHOZOKUNO;
				if (result != 0)
					return result;

				//参加競技番号
				result = cmp1.SANKA_KYOUGINO - cmp2.SANKA_KYOUGINO;
				if (result != 0)
					return result;

				//左右区分
				result = cmp1.SANKAKYOUGI_SUBNO - cmp2.SANKAKYOUGI_SUBNO;
				if (result != 0)
					return result;

				return result;
			} );

			Excel_LaneInf ekiLaneInfInExcel = null;
			Predicate<Excel_LaneInf> prdLaneInf = null;

			foreach (var ekiTarget in ekiExcelEntryInf) {
				prdLaneInf = null;

				//参加申込Excelで上から2回目以下の「番号」以下の３つの内容すべて一致する→false。
				if (iCntSeq == 0 || iCntSeq > 5 || strNumber != ekiTarget.NUMBER || strKyougisha != ekiTarget.KYOUGISHAMEI || iCntShozokuNo != ekiTarget.SHOZOKUNO) {
				// A new competitor number starts at the first row, when the key changes, or when
				// iCntSeq passes 5. Trace: one person in six events gets sequences 1 to 5 under
				// one number, and the sixth row starts a new number with sequence 1.
				strNumber = ekiTarget.NUMBER;
				strKyougisha = ekiTarget.KYOUGISHAMEI;
				iCntShozokuNo = ekiTarget.SHOZOKUNO;

				iCntKyougishaNo = GetNextKyougishaNo();
				//所属が異なる場合は、参加連番を"1"から
				iCntSeq = 1;
				}

				// The entry to update is found again in m_EntryInfInExcel by its SEQ, which is
				// unique per row.
				Predicate<Excel_EntryInf> prdKyougishaNo =
				delegate (Excel_EntryInf n) {
				return n.SEQ.Equals(ekiTarget.SEQ);
				};

				Excel_EntryInf ekiKyougishaNo =
				m_EntryInfInExcel.Find(prdKyougishaNo);

				if (ekiExcelEntryInf != null) {
					ekiKyougishaNo.KYOUGISHANO = iCntKyougishaNo;
					ekiKyougishaNo.SANKAKYOGI_SEQ = iCntSeq;
					// Child rows of a composite event do not advance the sequence, so the next row
					// in the same run gets the same sequence number.
					if (ekiKyougishaNo.IS_SANKA_KYOUGI_KONSEIKYOUGI_KO == false) {
						iCntSeq++;
					}

					//特定条件(番変登録競技者を持っているなら)
					if ((IsBanhenTourokuKyougisha(ekiKyougishaNo)) == true) {
						// For lane-change entries, the lane record with the same SEQ, made by
						// SetLaneInf during the row loop, receives the competitor number too.
						prdLaneInf = n => n.SEQ.Equals(ekiKyougishaNo.SEQ);

						ekiLaneInfInExcel = m_LaneInfInExcel.Find(prdLaneInf);

						if ((ekiLaneInfInExcel != null)) {
							ekiLaneInfInExcel.KYOGISYANO = iCntKyougishaNo;
						}
					}
				}
			}
		}

	}

}
