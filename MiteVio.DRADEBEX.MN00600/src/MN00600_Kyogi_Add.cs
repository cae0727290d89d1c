using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;

using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Printing;

using PrimaryGears = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;

using BaseInfo = MiteVio.DRADEBEX.UtilityEfml.BaseInfo;
using MakeExcelIF = MiteVio.DRADEBEX.UtilityEfml.MakeExcelIFClass;


namespace MiteVio.DRADEBEX.MN00600
{
    public partial class MN00600
    {
        #region 競技別印刷

        private void ExecuteExcelPrintKyogi(BaseInfo.prFlgItem flg)
		{
			if(this.dataGridKyogi.SelectedRows.Count == 0)
			{
				return;
			}

			// 選択対象のラウンドチェックボックスにチェックが入ってない場合は抜ける
			List<DataGridViewRow> indexList = new List<DataGridViewRow>();
			foreach (DataGridViewRow dvr in this.dataGridKyogi.SelectedRows)
			{
				if (dvr.Visible)
				{
					indexList.Add(dvr);
				}
			}

			if (indexList.Count == 0)
			{
                PrimaryGears.ShowWarning("MN00600_MSG00", "競技を選択してください。");
				return;
			}

			ClassDataUnitKyogi ClassDataUnitKyogi = null;
			List<ClassDataUnitRound> checkRound = null;
			// 複数選択の場合は選択された行を選択すべてを印刷する
			foreach (DataGridViewRow dvr in indexList)
			{
				ClassDataUnitKyogi = dvr.Cells["colKUnitData"].Value as ClassDataUnitKyogi;
				checkRound = null;
				// With several events selected, every round of each event is printed and the check
				// boxes are ignored. The check boxes describe only one event's rounds.
				if (indexList.Count > 1)
				{
					checkRound = SelRowToList(dvr);
				}
				else
				{
					checkRound = GetCheckedRoundList(ClassDataUnitKyogi.ROUNDLIST);
				}

				// This first pass validates every row before anything is output, so one empty row
				// cancels the whole print.
				if (checkRound.Count == 0)
				{
                    PrimaryGears.ShowWarning("MN00600_MSG00", "ラウンドを選択してください。");
				    return;
				}
			}

            // The Excel folder is resolved only after validation, so the folder is not created
            // when the print is cancelled.
            string excelOutputPath = AdjustPath(PrimaryGears.PrintSettings["Print"]["ExcelDir"].Value);
            C06Parameter C0621A = new C06Parameter(BaseInfo.PrintingForm.Competition);

            DataTable dt_C06210 = new DataTable();
            dt_C06210.Columns.Add(new DataColumn("TAIKAINO"));
            dt_C06210.Columns.Add(new DataColumn("KYOGINO"));
            dt_C06210.Columns.Add(new DataColumn("SUBNO"));
            dt_C06210.Columns.Add(new DataColumn("ROUNDNO"));
            dt_C06210.Columns.Add(new DataColumn("PRINTTYPE"));

            foreach(DataGridViewRow dvr in indexList)
        	{
                 ClassDataUnitKyogi = dvr.Cells["colKUnitData"].Value as ClassDataUnitKyogi;
        		checkRound = null;
        		if (indexList.Count > 1)
        		{
                    checkRound = SelRowToList(dvr);
                }
				else
				{
					checkRound = GetCheckedRoundList(ClassDataUnitKyogi.ROUNDLIST);
				}

				foreach (ClassDataUnitRound work in checkRound)
				{
					dt_C06210.Rows.Add(new object[]{
					    this._taikaino,
					    ClassDataUnitKyogi.KYOGINO,
					    ClassDataUnitKyogi.SUBNO,
					    work.ROUNDNO,
					    GetPrintType()});
				}
			}

            DataSet dsPrint = new DataSet();
            dsPrint.Tables.Add(dt_C06210);
            C0621A.ResultSet = dsPrint;
            C0621A.prflg = flg;
            C0621A.ExcelOutputSavePath = excelOutputPath;

            MakeExcelIF makeexcel = new MakeExcelIF();
            makeexcel.Output(C0621A);
        }

    	/// <summary>
    	/// 出力設定のパスを調整
    	/// </summary>
    	/// <param name="sourcePath"></param>
    	/// <returns></returns>
    	private string AdjustPath(string sourcePath)
        {
            string outputPath = sourcePath;
            // Empty or "NULL" (in any case) returns "" to mean no save folder.
            if (string.IsNullOrEmpty(sourcePath) ||
                (string.Compare(sourcePath, "NULL", true) == 0))
            {
                outputPath = string.Empty;
            }
            else
            {
                // 選択したフォルダに競技会名称のフォルダを生成し、出力先を決定する
                string title = CompetitionBundler.Current.Title;
                sourcePath = System.IO.Path.Combine(sourcePath, title);
                outputPath = sourcePath;

				// Only relative paths are made absolute; a rooted path is used as it is.
				if (!System.IO.Path.IsPathRooted(sourcePath))
				{
					outputPath = System.IO.Path.GetFullPath(sourcePath);
				}
                if (!System.IO.Directory.Exists(outputPath))
                {
                    System.IO.Directory.CreateDirectory(outputPath);
                }
            }

            return outputPath;
		}


		private List<ClassDataUnitRound> GetCheckedRoundList(List<ClassDataUnitRound> work)
		{
			List<ClassDataUnitRound> roundList = new List<ClassDataUnitRound>();
			for (int check = 0; check < _checkBoxList.Count; check++)
			{
				if (_checkBoxList[check].Visible && _checkBoxList[check].Checked)
				{
					// Index check corresponds to ROUNDLIST index check. A visible check box always
					// has a matching round, set in dataGridKyogi_SelectionChanged.
					roundList.Add(work[check]);
				}
			}

			return roundList;
		}

		/// <summary>
		/// 競技別  リザルトCSV出力
		/// </summary>
		/// <returns></returns>
		private bool ExecuteResultCSVKyogi()
		{
			if (this.dataGridKyogi.SelectedRows.Count == 0)
			{
				return false;
			}

			// 選択対象のラウンドチェックボックスにチェックが入ってない場合は抜ける
			List<DataGridViewRow> indexList = new List<DataGridViewRow>();
			foreach (DataGridViewRow dvr in this.dataGridKyogi.SelectedRows)
			{
				if (dvr.Visible)
				{
					indexList.Add(dvr);
				}
			}

			if (indexList.Count == 0)
			{
                PrimaryGears.ShowWarning("MN00600_MSG00", "競技を選択してください。");
				return false;
			}

			ClassDataUnitKyogi ClassDataUnitKyogi = null;
			List<ClassDataUnitRound> checkRound = null;
			foreach (DataGridViewRow dvr in indexList)
			{
				ClassDataUnitKyogi = dvr.Cells["colKUnitData"].Value as ClassDataUnitKyogi;
				checkRound = indexList.Count > 1 ? SelRowToList(dvr) : GetCheckedRoundList(ClassDataUnitKyogi.ROUNDLIST);
				if (checkRound.Count == 0)
				{
                    PrimaryGears.ShowWarning("MN00600_MSG00", "ラウンドを選択してください。");
					return false;
				}
			}

            bool IsOutput = false;
            string fileName = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            // 選択した競技について、チェックした競技分の
            // 競技データをCSVに入力して出力する
            foreach (DataGridViewRow dvr in indexList)
            {
                ClassDataUnitKyogi = dvr.Cells["colKUnitData"].Value as ClassDataUnitKyogi;
                checkRound = indexList.Count > 1 ? SelRowToList(dvr) : GetCheckedRoundList(ClassDataUnitKyogi.ROUNDLIST);

                // The file name chain restarts for each event, so each event gets its own file
                // while sharing the batch timestamp.
                string outputfilename = string.Empty;
                foreach (ClassDataUnitRound unit in checkRound)
                {
                    ResultCSVParameter parameter = new ResultCSVParameter();
                    parameter.TAIKAINO = this._taikaino;
                    parameter.KYOGINO = ClassDataUnitKyogi.KYOGINO;
                    parameter.SUBNO = ClassDataUnitKyogi.SUBNO;
                    parameter.ROUNDNO = unit.ROUNDNO;
                    parameter.KYOGIMEI = ClassDataUnitKyogi.KYOGIMEI;
                    parameter.ROUNDMEI = unit.ROUNDMEI;
                    parameter.SYUMOKUKUBUN = ClassDataUnitKyogi.SYUMOKUKUBUN;
                    parameter.KIROKUKUBUN = ClassDataUnitKyogi.KIROKUKUBUN;
                    parameter.ABSENCECOMMENT = this.mCommentStr;
                    parameter.FIELDCOMMENT = this.mCommentStr2;
                    if(string.IsNullOrEmpty(outputfilename))
                    {
                        outputfilename = 
                            ResultCSV.OutputCSV(
                                ResultCSV.ResultCSVType.AthleticEvent, parameter,
                                fileName, 
                                ref IsOutput);
                    }
                    else
                    {
                        outputfilename= 
                            ResultCSV.OutputCSV(
                                ResultCSV.ResultCSVType.AthleticEvent, parameter,
                                fileName, outputfilename, 
                                ref IsOutput);
                    }
                }
            }

			return IsOutput;
		}
        #endregion

		/// <summary>
		/// Html出力
		/// </summary>
		private void ExecuteHtmlOutput(int selecttab)
		{
			if (selecttab == 0)
			{
				if (this._calClassList.Count == 0)
				{
					return;
				}
			}
			else
			{
				if (this._kyogiClassList.Count == 0)
				{
					return;
				}
			}

        	// ファイル出力先のフォルダを選択する
			string outputPath = string.Empty;
            DialogResult ret = this.SetFileOutputFolder(ref outputPath);
			// Output runs only when a folder was chosen. The Html and Excel subfolders are created
			// before the monitor starts.
			if (ret == DialogResult.OK && 
				!string.IsNullOrEmpty(outputPath))
			{
                HtmlOutputStateMonitor monitor = new HtmlOutputStateMonitor(this._taikaino, outputPath);
                monitor.ShowDialog();
			}
		}

		/// <summary>
		/// FolderBrowserDialogにてファイルの出力先を指定する
		/// </summary>
		/// <param name="outputPath">ファイルの出力先</param>
		private DialogResult SetFileOutputFolder(ref string outputPath)
		{
			DialogResult result = DialogResult.None;

			// 出力先設定ダイアログを開く
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.Description = "ファイルの出力先フォルダを指定してください\r\nHtmlフォルダ、Excelフォルダは自動生成します";

			// ルートフォルダを指定する
			//（デフォルト：デスクトップ）
			fbd.RootFolder = System.Environment.SpecialFolder.Desktop;

			// ダイアログを表示する
			result = fbd.ShowDialog();

            if (result == DialogResult.OK)
            {
                outputPath = fbd.SelectedPath;

                // Htmlのフォルダを作る
                this.CreateFolder(System.IO.Path.Combine(outputPath , "Html"));

                // Excelのフォルダを作る
                this.CreateFolder(System.IO.Path.Combine(outputPath, "Excel"));

            }
            return result;
		}
	}
}
