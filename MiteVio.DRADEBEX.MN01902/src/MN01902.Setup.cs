/*
 * Sets up and drives a preview form whose rich text box imitates a display board. The constructor
 * uses the board settings in Denko to pick colours, show or hide controls, size the box and enable
 * toolbar groups. It also reads two flags from the DenkoDispSetup settings section. When the page
 * host reports Opened, OnPageChanged copies the round, grids and layout numbers from the volatile
 * shared data and calls MakePreview. Toolbar handlers then restyle the selection or the box
 * background, and the SelectionChanged handler copies the selection's font, alignment and colours
 * back into the toolbar; the onAppOperation flag links the two sides.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using static MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.UM00100;
using static MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker.InformationBoardText;

namespace MiteVio.DRADEBEX.MN01902 {
	public partial class MN01902 : System.Windows.Forms.Form, MiteVio.DRADEBEX.CoreGadgets.PageBuilder.IPage {

		#region サブルーチン
		#region 競技状況の取得処理
		/// <summary>
		/// 競技状況の取得処理
		/// </summary>
		/// 	<param name="kanaHalf">半角カナ</param>
		/// <returns>競技状況</returns>
		private string GetEventStatus(bool kanaHalf) {
			// 確定
			String[,] kakutei = {
		{ "確定", "判定中" },
		{ "ｶｸﾃｲ", "ﾊﾝﾃｲﾁｭｳ" }
	};

			// カスタム
			if (MissionSettings.GetSection("DenkoDispSetup").ContainsKey("JoukyouDispKb_Kakutei")) {
				// Row 0 of kakutei holds the full-width labels and row 1 the half-width kana ones;
				// column 0 is the completed label and column 1 the under-judgment label. Each of
				// the four cells is replaced only when its own key exists in DenkoDispSetup, so a
				// setting can change one label and keep the other three defaults.
				kakutei[0, 0] = MissionSettings.GetValue("DenkoDispSetup", "JoukyouDispKb_Kakutei");
			}

			if (MissionSettings.GetSection("DenkoDispSetup").ContainsKey("JoukyouDispKb_Hanteichuu")) {
				kakutei[0, 1] = MissionSettings.GetValue("DenkoDispSetup", "JoukyouDispKb_Hanteichuu");
			}

			// カスタム半角
			if (MissionSettings.GetSection("DenkoDispSetup").ContainsKey("JoukyouDispKb_Kakutei_Hankana")) {
				kakutei[1, 0] = MissionSettings.GetValue("DenkoDispSetup", "JoukyouDispKb_Kakutei_Hankana");
			}

			if (MissionSettings.GetSection("DenkoDispSetup").ContainsKey("JoukyouDispKb_Hanteichuu_Hankana")) {
				kakutei[1, 1] = MissionSettings.GetValue("DenkoDispSetup", "JoukyouDispKb_Hanteichuu_Hankana");
			}

			// 半角カナのブール値から、配列の添字を取得
			int kanaHalfNo = Convert.ToInt32(kanaHalf);

			// Stays empty when the flag matches neither state or when the lookup fails, so callers
			// get an empty string rather than a default label.
			string ret = string.Empty;

			// Looks up the round's status flag with the five keys of SelectedRound and maps it to
			// a column: Completed picks column 0, and UnderDiscussion or NowModifing picks column
			// 1. For example, kanaHalf true gives kanaHalfNo 1 through Convert.ToInt32, so a
			// completed round returns kakutei[1, 0].
			try {
				// 競技状況の取得
				SQL_SEL112d sql112d = new SQL_SEL112d(new SQL_SEL112dParameters());
				// SelectedRound is assigned in OnPageChanged on Opened; if it is still null here,
				// the failure is caught below and logged.
				sql112d.Parameters.TAIKAINO = SelectedRound.TAIKAINO;	// 大会No
				sql112d.Parameters.KYOGINO = SelectedRound.KYOGINO;		// 競技No
				sql112d.Parameters.SUBNO = SelectedRound.SUBNO;			// Sub No
				sql112d.Parameters.ROUNDNO = SelectedRound.ROUNDNO;		// Round No
				sql112d.Parameters.KUMINO = SelectedRound.KUMINO;		// 組No
				DataAccessClient.Evaluate(sql112d);

				GenericCodeGroup entity = GenericCodeMap.GroupOf("EventState");

				// Only the first result row is checked, and the codes come from the EventState
				// group of the code map rather than from fixed numbers.
				if (sql112d[0].KYOGIFLG == entity.GetValue("Completed").Code) {
					ret = kakutei[kanaHalfNo, 0];
				} else if (sql112d[0].KYOGIFLG == entity.GetValue("UnderDiscussion").Code ||
				    sql112d[0].KYOGIFLG == entity.GetValue("NowModifing").Code) {
					ret = kakutei[kanaHalfNo, 1];
				}
			} catch (Exception exp) {
				// ret is assigned only as the last step of the try, so any exception leaves it
				// empty and the method returns an empty string.
				LogSender.SendTraceLog(TraceType.Error, "競技状況取得時にエラーが発生しました。\r\n" + exp.Message);
			}

			return ret;
		}
		#endregion
		#endregion

		#region Field
		// 読み捨て受信用
		private Byte[] rcvBuff = new Byte[1024];

		private char[] CRLF = { Convert.ToChar(13), Convert.ToChar(10) }; // 13:CR, 10:LF
		/// <summary>'\n':LF</summary>
		private char LF = Convert.ToChar(10);
		/// <summary>'\r':CR</summary>
		private char CR = Convert.ToChar(13);
		/// <summary>'\t':TAB</summary>
		private char TAB = Convert.ToChar(9);
		/// <summary>
		/// ASCII control characters by code: STX 2, ETX 3, ACK 6, NAK 21, ETB 23, DLE 16, and EC
		/// holds ESC, 27.
		/// </summary>
		private char STX = Convert.ToChar(2);
		private char ETX = Convert.ToChar(3);
		private char ACK = Convert.ToChar(6);
		private char NAK = Convert.ToChar(21);
		private char ETB = Convert.ToChar(23);
		private char DLE = Convert.ToChar(16);
		private char EC = Convert.ToChar(27);

		//日立パレット
		private string[] HitachiColors = {
											  "6", "6", "6", "6", "6", "6", "6", "6", // black white red cerise pink blue skyblue navy 
											  "6", "2", "4", "6", "6", "6", "6", "6", // green lightgreen yellow olive brown orange purple lavender 
											  "6"  // transparent
										  };
		//東芝16色パレット
		//注意：同じ色を重複して定義しないこと
		private string[] ToshibaColors = {
											 "8", "2", "1", "6",		// black white red cerise 
											 "3", "5", "4", "7",		// pink blue skyblue navy 
											 "0", "A", "9", "E",		// green lightgreen yellow olive 
											 "B", "D", "C", "F"			// brown orange purple lavender 
										 };
		//富士通16色パレット
		//注意：同じ色を重複して定義しないこと
		private string[] FujitsuColors = {
											 "0", "C", "A", "E",		// black white red cerise 
											 "9", "D", "B", "8",		// pink blue skyblue navy 
											 "F", "4", "2", "6",		// green lightgreen yellow olive 
											 "1", "5", "3", "7"			// brown orange purple lavender 
										 };
		/// <summary>
		/// Like the palette tables above, these hold one code per colour position, in the order
		/// given by the trailing comments.
		/// </summary>
		private string[] fuseColors = {
										  "0", "0", "0", "0",  "0", "0", "0", "0", // black white red cerise pink blue skyblue navy 
										  "0", "2", "4", "0",  "3", "0", "0", "1"  // green lightgreen yellow olive brown orange purple lavender 
									  };
		private string[] FUSEColors = {
										   "8", "2", "1", "6",		// black white red cerise 
										   "3", "5", "4", "7",		// pink blue skyblue navy 
										   "7", "A", "9", "E",		// green lightgreen yellow olive 
										   "B", "D", "C", "F"		// brown orange purple lavender 
									   };
		/// <summary>
		/// Seventeen colour entries. onCreate treats an entry's index as the colour number stored
		/// in Denko, and the handlers match entries by nam or by col.
		/// </summary>
		private COLTOIMG[] colimgs = new COLTOIMG[17];
		/// <summary>
		/// Board settings read throughout onCreate: colour capabilities, size in columns and rows,
		/// board number and row-selection mode.
		/// </summary>
		private TDenko Denko = new TDenko();
		private TtblLayout tblLayout = new TtblLayout();
		private TtblLayoutName tblLayoutName = new TtblLayoutName();
		private int LastMeisaiRowCount = 1;
		/// <summary>
		/// Starts true, but the constructor always overwrites it from the KyogiMeiKigu setting.
		/// </summary>
		private bool KYOGIMEI_KIGU_FLG = true;
		#endregion

		#region 構築および解体
		/// <summary>
		/// Order matters here. onCreate reads the entries of colimgs and the font of richDenko to
		/// set colours and size the box, so it runs after the controls are built and after
		/// setColorImages.
		/// </summary>
		public MN01902() {
			InitializeComponent();
			setColorImages();
			SyncFontProperty(richDenko.Font);
			SyncHorizontalAlignment(richDenko.SelectionAlignment);
			onCreate();

			// Only the value 1 turns TYAKUDORI_TANI_FLG on; any other integer, such as 0 or 2,
			// turns it off.
			int iTyakudori = Convert.ToInt32(MissionSettings["DenkoDispSetup"]["Tyakudori"].Value);
			if (iTyakudori == 1) {
				TYAKUDORI_TANI_FLG = true;
			} else {
				TYAKUDORI_TANI_FLG = false;
			}

			// Same rule for KyogiMeiKigu: 1 gives true and any other integer gives false.
			int iKyogiMeiKigu = Convert.ToInt32(MissionSettings["DenkoDispSetup"]["KyogiMeiKigu"].Value);
			if (iKyogiMeiKigu == 1) {
				KYOGIMEI_KIGU_FLG = true;
			} else {
				KYOGIMEI_KIGU_FLG = false;
			}
		}
		#endregion

		#region パブリック プロパティ
		/// <summary>
		/// ページＩＤ
		/// </summary>
		public string PageId {
			get { return "MN01902"; }
		}
		/// <summary>
		/// ページ名
		/// </summary>
		public string PageName {
			get { return "プレビュー"; }
		}

		/// <summary>
		/// 自分自身を返す
		/// </summary>
		public Control Control {
			get { return this; }
		}
		#endregion

		#region パブリック メソッド
		// Pageが持ち運ぶデータを変更したときに、呼び出されるロジック
		public void OnPageChanged(PageChangedEventArgs e) {
			// Only the Opened event is handled; any other event falls through the switch and does
			// nothing.
			switch (e.OccurredEvent) {
				case PageHostEvent.Opened:

					try {
						InitializeRichTextBox();
						ClearClientRectForRichTextBox();

						// SYUBETUNO and LAYOUTNO arrive as objects and are converted to int.
						// SYUBETUNO also decides below whether lap data is copied.
						SYUBETUNO = Convert.ToInt32(e.SharedData.Volatilly["SYUBETUNO"]);
						LAYOUTNO = Convert.ToInt32(e.SharedData.Volatilly["LAYOUTNO"]);

						// The grids are taken by reference from the shared data with an as cast,
						// so a value of the wrong type becomes null here rather than throwing.
						ParentDenko = e.SharedData.Volatilly["richDenko"] as RichTextBox;
						tblCondition = e.SharedData.Volatilly["tblCondition"] as DataGridView;
						tblKyougiResult = e.SharedData.Volatilly["tblKyougiResult"] as DataGridView;
						tblKanmonResult = e.SharedData.Volatilly["tblKanmonResult"] as DataGridView;
						tblKukanResult = e.SharedData.Volatilly["tblKukanResult"] as DataGridView;
						tblKyougiRekidai = e.SharedData.Volatilly["tblKyougiRekidai"] as DataGridView;
						tblKyougiOrder = e.SharedData.Volatilly["tblKyougiOrder"] as DataGridView;
						tblKyougiPlus = e.SharedData.Volatilly["tblKyougiPlus"] as DataGridView;
						// For type 19 only, the checked rows of the lap grid are copied into a
						// one-table DataSet. A row whose first cell is true and whose cells 1 to 5
						// hold name, number, record, unit and lap number becomes one row of
						// LapName, Number, Record, Unit and LapNo. Unchecked rows are dropped, and
						// so are rows whose check cell is null, since Convert.ToBoolean(null)
						// gives false.
						if (SYUBETUNO == 19) {
							DataGridView tblKyougiLaps = e.SharedData.Volatilly["tblKyougiLap"] as DataGridView;
							tblKyougiLap = new System.Data.DataSet();
							System.Data.DataTable dt = new System.Data.DataTable();
							dt.Columns.AddRange(new System.Data.DataColumn[] { new System.Data.DataColumn("LapName"), new System.Data.DataColumn("Number"), new System.Data.DataColumn("Record"), new System.Data.DataColumn("Unit"), new System.Data.DataColumn("LapNo") });
							foreach (DataGridViewRow row in tblKyougiLaps.Rows) {
								if (Convert.ToBoolean(row.Cells[0].Value)) {
									dt.Rows.Add(new object[] { row.Cells[1].Value, row.Cells[2].Value, row.Cells[3].Value, row.Cells[4].Value, row.Cells[5].Value });
								}
							}
							tblKyougiLap.Tables.Add(dt);
							// Marks the copied rows as unchanged so the set carries no pending
							// edits.
							tblKyougiLap.AcceptChanges();
						}
						// ToString is called directly, so SelectedGroup, KYOGISYUMOKU and
						// KYOGISEIBETU must hold non-null values, or the handler below takes over.
						selectedGroup = e.SharedData.Volatilly["SelectedGroup"].ToString();
						SelectedRound = e.SharedData.Volatilly["SelectedRound"] as ViewRoundData;
						tblTimeRace = e.SharedData.Volatilly["tblTimeRace"] as DataGridView;
						tblTimeRaceRekidai = e.SharedData.Volatilly["tblTimeRaceRekidai"] as DataGridView;
						tblTimeRaceOrder = e.SharedData.Volatilly["tblTimeRaceOrder"] as DataGridView;
						tblTimeRaceKyogi = e.SharedData.Volatilly["tblTimeRaceKyogi"] as DataGridView;
						tblKonsei = e.SharedData.Volatilly["tblKonsei"] as DataGridView;
						tblKonseiRekidai = e.SharedData.Volatilly["tblKonseiRekidai"] as DataGridView;
						tblKonseiKyogi = e.SharedData.Volatilly["tblKonseiKyogi"] as DataGridView;
						tblTaiko = e.SharedData.Volatilly["tblTaiko"] as DataGridView;
						tblTaikoKyogi = e.SharedData.Volatilly["tblTaikoKyogi"] as DataGridView;
						tblTimeTable = e.SharedData.Volatilly["tblTimeTable"] as DataGridView;
						// KYOGIHIDUKE is kept as the raw object, without conversion.
						KYOGIHIDUKE = e.SharedData.Volatilly["KYOGIHIDUKE"];
						KYOGISYUMOKU = e.SharedData.Volatilly["KYOGISYUMOKU"].ToString();
						KYOGISEIBETU = e.SharedData.Volatilly["KYOGISEIBETU"].ToString();

						// プレビュー表示
						MakePreview();

						// フォーカスをボタンに
						button1.Focus();

					} catch (System.Exception exp) {
						// A failure is logged and the rest of the Opened handling is skipped.
						// Fields assigned before the failure keep their new values, and
						// MakePreview may not run.
						LogSender.SendTraceLog(TraceType.Error, exp);
					}

					break;
			}
		}
		#endregion

		#region プライベート メソッド
		/// <summary>
		/// Finds the entry whose nam equals the clicked item's ToString, which for a tool strip
		/// item is its text. The loop does not stop at a match, so every matching entry is applied
		/// in turn.
		/// </summary>
		private void Foreground_Click(object sender, System.EventArgs e) {
			//RichTextBoxの前景色変更
			foreach (COLTOIMG col in colimgs) {
				if (col.nam == sender.ToString()) {
					TextForegroundButton.Image = col.img;
					//未選択時に一行単位で選択する
					if (!string.IsNullOrEmpty(richDenko.Text) && richDenko.SelectionLength == 0) {
						// With text present but no selection, the caret's whole line is selected
						// first so the colour applies to that line; Lines[ii].Length excludes the
						// line break.
						int ii = richDenko.GetLineFromCharIndex(richDenko.SelectionStart);
						richDenko.Select(richDenko.GetFirstCharIndexFromLine(ii), richDenko.Lines[ii].Length);
					}
					richDenko.SelectionColor = col.col;
				}
			}
		}
		/// <summary>
		/// Unlike the foreground handler, this colours the whole box through BackColor, not just
		/// the selection.
		/// </summary>
		private void Background_Click(object sender, System.EventArgs e) {
			//RichTextBoxの背景色変更
			foreach (COLTOIMG col in colimgs) {
				if (col.nam == sender.ToString()) {
					TextBackgroundButton.Image = col.img;
					richDenko.BackColor = col.col;
				}
			}
		}
		/// <summary>
		/// Family, size and style changes all go through ChangSelectionFont, so one rule decides
		/// how the selection is restyled.
		/// </summary>
		private void FontFamilyComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			//フォント種類変更
			ChangSelectionFont();
		}
		private void FontSizeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			//フォントサイズ変更
			ChangSelectionFont();
		}
		private void TextStyle_Click(object sender, EventArgs e) {
			//フォントスタイル変更
			ChangSelectionFont();
		}
		/// <summary>
		/// Denko.DenkoRowSelect sets the mode. With 0, a font is applied only to an existing
		/// selection and is rebuilt from the family and size combo boxes plus the three style
		/// buttons. Otherwise the current selection font keeps its family and size, and only its
		/// bold, italic and underline bits change; if nothing is selected, the caret's line is
		/// selected first.
		/// </summary>
		private void ChangSelectionFont() {
			if (Denko.DenkoRowSelect == 0) {
				//テキストボックスの行単位の選択を許可しない場合は、文字列選択時のみ。

				//フォントスタイル変更
				if (richDenko.SelectionLength > 0) {
					FontStyle fs = FontStyle.Regular;
					if (TextBold.Checked) fs |= FontStyle.Bold;
					if (TextItalic.Checked) fs |= FontStyle.Italic;
					if (btnUL.Checked) fs |= FontStyle.Underline;
					// float.Parse reads the size combo's text, so that text must be a number in
					// the current culture's format.
					richDenko.SelectionFont = new Font(FontFamilyComboBox.Text, float.Parse(FontSizeComboBox.Text), fs);
				}
			} else {
				//テキストボックスの行単位の選択を許可する場合

				//カレントフォント取得
				Font nowFont = richDenko.SelectionFont;
				// SelectionFont is null when the selection mixes fonts, and in that case nothing
				// changes.
				if (nowFont != null) {

					//未選択時に一行単位で選択する
					if (!string.IsNullOrEmpty(richDenko.Text) && richDenko.SelectionLength == 0) {
						// Set before Select, so the SelectionChanged raised by selecting the line
						// skips the font sync once and leaves the toolbar buttons as the user set
						// them.
						onAppOperation = true;
						int ii = richDenko.GetLineFromCharIndex(richDenko.SelectionStart);
						richDenko.Select(richDenko.GetFirstCharIndexFromLine(ii), richDenko.Lines[ii].Length);
					}

					//ボタン状態に基づいて現在のフォントのスタイルを上書きする
					FontStyle nowStyle = nowFont.Style;
					// Each button sets or clears only its own bit, so other bits such as Strikeout
					// are kept. For example, Bold|Underline with bold off, italic on and underline
					// on becomes Italic|Underline.
					if (TextBold.Checked)
						nowStyle |= FontStyle.Bold;
					else
						nowStyle &= ~FontStyle.Bold;

					if (TextItalic.Checked)
						nowStyle |= FontStyle.Italic;
					else
						nowStyle &= ~FontStyle.Italic;

					if (btnUL.Checked)
						nowStyle |= FontStyle.Underline;
					else
						nowStyle &= ~FontStyle.Underline;

					//新しいスタイルのフォント情報に更新
					richDenko.SelectionFont = new Font(nowFont.FontFamily, nowFont.Size, nowStyle);
				}
			}
		}

		/// <summary>
		/// The three alignment buttons act as a radio group: each click checks one button, clears
		/// the other two, then aligns the selected paragraphs.
		/// </summary>
		private void TextLeft_Click(object sender, EventArgs e) {
			TextLeft.Checked = true;
			TextCenter.Checked = false;
			TextRight.Checked = false;
			richDenko.SelectionAlignment = HorizontalAlignment.Left;
		}
		private void TextCenter_Click(object sender, EventArgs e) {
			TextLeft.Checked = false;
			TextCenter.Checked = true;
			TextRight.Checked = false;
			richDenko.SelectionAlignment = HorizontalAlignment.Center;
		}
		private void TextRight_Click(object sender, EventArgs e) {
			TextLeft.Checked = false;
			TextCenter.Checked = false;
			TextRight.Checked = true;
			richDenko.SelectionAlignment = HorizontalAlignment.Right;
		}
		/// <summary>
		/// onAppOperation is a one-shot flag. When ChangSelectionFont has set it, this one font
		/// sync is skipped and the flag is cleared, so the next selection change syncs normally.
		/// Alignment and colours are synced every time.
		/// </summary>
		private void richTextBox1_SelectionChanged(object sender, EventArgs e) {
			if (onAppOperation == false) {
				//property sync
				SyncFontProperty(richDenko.SelectionFont);
			}
			else {
				onAppOperation = false;
			}
			SyncHorizontalAlignment(richDenko.SelectionAlignment);

			//color sync
			foreach (COLTOIMG col in colimgs) {
				// A colour with no matching entry leaves the button image unchanged; if several
				// entries match, the last one wins.
				if (col.col == richDenko.SelectionColor)
					TextForegroundButton.Image = col.img;
				if (col.col == richDenko.SelectionBackColor)
					TextBackgroundButton.Image = col.img;
			}

			// Invalidate repaints the form, so OnPaint redraws the borders around both text boxes.
			this.Invalidate();
		}
		protected override void OnPaint(PaintEventArgs e) {
			// The borders are drawn before the base paint, which raises the Paint event.
			DrawBorderLine(richDenko);
			DrawBorderLine(richDenkoBuffer);
			base.OnPaint(e);
		}
		/// <summary>
		/// Applies the board settings in Denko to the editor: starting colours, which colour and
		/// style controls are visible, the box size, and which toolbar groups are enabled.
		/// </summary>
		private void onCreate() {
			// 印刷文字情報設定
			// I.横方向設定(バイト数)    Denko.DenkoCol
			// I.縦方向設定(行数)        Denko.DenkoRow
			// W.キャラクタ単位アンダーライン数 ULLine%
			//         0 ： 通常、1本線
			//         1 ：        2本線
			//         255 ： アンダーラインなしとする
			// W.アンダーラインの色
			ULFlag = 0;
			ULLine = 0;
			ULColor = 0;
			// i tracks the position in colimgs, so DenkoBGColor and DenkoFGColor act as palette
			// indexes. An index outside 0 to 16 matches nothing and leaves the current colours.
			int i = 0;

			//背景色・文字色
			foreach (COLTOIMG col in colimgs) {
				if (i == Denko.DenkoBGColor) {
					TextBackgroundButton.Image = col.img;
					richDenko.BackColor = col.col;
				}
				if (i == Denko.DenkoFGColor) {
					richDenko.ForeColor = col.col;
				}
				i++;
			}

			//下線設定をしているかどうか
			if (Denko.DenkoCanUL == 0) {
				//下線は機能そのものがない。
				btnUL.Visible = false;
			}

			//背景色設定をしているかどうか
			if (Denko.DenkoCanBG == 0) {
				// The Enabled switch below never undoes these Visible changes, so hidden controls
				// stay hidden whatever the board number.
				toolStripLabel6.Visible = false;
				TextBackgroundButton.Visible = false;
			}

			//色分けの種類
			if (Denko.DenkoColorSet == 1) {
				toolStripLabel5.Visible = false;
				TextForegroundButton.Visible = false;

				// Colour set 1 hides foreground items 0 to 15 along with the button and its label.
				for (var jj = 0; jj <= 15; jj++) {
					TextForegroundButton.DropDownItems[jj].Visible = false;
				}
			} else if (Denko.DenkoColorSet == 3) {
				//使用できる色以外を非表示にする
				for (int j = 0; j <= 16; j++) {
					// Colour set 3 keeps only items 9, 10 and 16 of the foreground list visible.
					if (j != 9 && j != 10 && j != 16) {
						TextForegroundButton.DropDownItems[j].Visible = false;
					}
				}
			} else if (Denko.DenkoColorSet == 16) {
				//東芝の16色パレットで再現できない色を使用不可にする
				foreach (ToolStripMenuItem item in TextForegroundButton.DropDownItems) {
					// Colour set 16 disables the item whose text is 橙色 in both lists and enables
					// every other item. The cast needs every dropdown item to be a
					// ToolStripMenuItem.
					item.Enabled = !item.Text.Equals("橙色");
				}

				foreach (ToolStripMenuItem item in TextBackgroundButton.DropDownItems) {
					item.Enabled = !item.Text.Equals("橙色");
				}
			}

			richDenko.LanguageOption = RichTextBoxLanguageOptions.UIFonts;

			//テキストボックスのサイズ調整
			Graphics g = richDenko.CreateGraphics();
			try {
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
				// Measures DenkoCol letter A characters with the typographic format to get the
				// width and height of one row. For example, DenkoCol 20 measuring 180.4 wide gives
				// a width of 180.4 + 20 × 0.8 = 196.4, truncated to 196.
				SizeF size = g.MeasureString("".PadRight(Denko.DenkoCol, 'A'), richDenko.Font, new PointF(0, 0), StringFormat.GenericTypographic);
				if (Denko.DenkoNo == 99 || Denko.DenkoNo == 100) {
					// Boards 99 and 100 ignore the measurement and take fixed sizes from VgaWidth
					// and VgaHight.
					richDenko.Width = Denko.VgaWidth;
					richDenko.Height = Denko.VgaHight;
				} else if (Denko.DenkoNo == 17) {
					richDenko.Width = (int)(size.Width + Denko.DenkoCol * 0.8);					//テキストボックス横サイズ
					// Board 17 adds 20 pixels of height padding instead of 8.
					richDenko.Height = (int)size.Height * Denko.DenkoRow + 20;	//テキストボックス縦サイズ
				}
				else {
					richDenko.Width = (int)(size.Width + Denko.DenkoCol * 0.8);					//テキストボックス横サイズ
					// The row height is truncated before it is multiplied; a measured height of
					// 15.7 with 8 rows gives 15 × 8 + 8 = 128.
					richDenko.Height = (int)size.Height * Denko.DenkoRow + 8;	//テキストボックス縦サイズ
				}
			}
			finally {
				// The Graphics from CreateGraphics is disposed in finally even if measuring
				// throws.
				if (g != null)
					g.Dispose();
			}

			//表示器の種類に応じたツールバーの使用可否
			switch (Denko.DenkoNo) {
				// Each case sets six groups: label5 with the foreground button, label6 with
				// background, label7 with the font combo, label8 with size, label9 with the bold,
				// italic and underline buttons, and label10 with alignment. Boards 1, 5, 6 and 7
				// allow only the foreground colour.
				case 1:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				// Boards 2, 3 and 4 allow foreground, background and underline, but not bold or
				// italic.
				case 2:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;

					toolStripLabel6.Enabled = true;
					TextBackgroundButton.Enabled = true;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;

					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = true;
					TextBold.Enabled = false;					//太字なし
					TextItalic.Enabled = false;					//斜体なし
					btnUL.Enabled = true;						//下線はつけられる

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;

					break;
				case 3:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;

					toolStripLabel6.Enabled = true;
					TextBackgroundButton.Enabled = true;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;

					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = true;
					TextBold.Enabled = false;					//太字なし
					TextItalic.Enabled = false;					//斜体なし
					btnUL.Enabled = true;						//下線はつけられる

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 4:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;

					toolStripLabel6.Enabled = true;
					TextBackgroundButton.Enabled = true;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;

					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = true;
					TextBold.Enabled = false;					//太字なし
					TextItalic.Enabled = false;					//斜体なし
					btnUL.Enabled = true;						//下線はつけられる

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 5:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 6:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 7:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				// Boards 8, 9, 11, 12 and 16 disable every group.
				case 8:
					toolStripLabel5.Enabled = false;
					TextForegroundButton.Enabled = false;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 9:
					toolStripLabel5.Enabled = false;
					TextForegroundButton.Enabled = false;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				// Boards 10, 13, 14 and 17 allow the foreground and background colours only.
				case 10:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = true;
					TextBackgroundButton.Enabled = true;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 11:
					toolStripLabel5.Enabled = false;
					TextForegroundButton.Enabled = false;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 12:
					toolStripLabel5.Enabled = false;
					TextForegroundButton.Enabled = false;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 13:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = true;
					TextBackgroundButton.Enabled = true;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 14:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = true;
					TextBackgroundButton.Enabled = true;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 16:
					toolStripLabel5.Enabled = false;
					TextForegroundButton.Enabled = false;
					toolStripLabel6.Enabled = false;
					TextBackgroundButton.Enabled = false;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				case 17:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = true;
					TextBackgroundButton.Enabled = true;

					toolStripLabel7.Enabled = false;
					FontFamilyComboBox.Enabled = false;
					toolStripLabel8.Enabled = false;
					FontSizeComboBox.Enabled = false;

					toolStripLabel9.Enabled = false;
					TextBold.Enabled = false;
					TextItalic.Enabled = false;
					btnUL.Enabled = false;

					toolStripLabel10.Enabled = false;
					TextLeft.Enabled = false;
					TextCenter.Enabled = false;
					TextRight.Enabled = false;
					break;

				// Any other board number, including 15, 99 and 100, enables every group, while
				// items hidden earlier stay hidden.
				default:
					toolStripLabel5.Enabled = true;
					TextForegroundButton.Enabled = true;
					toolStripLabel6.Enabled = true;
					TextBackgroundButton.Enabled = true;

					toolStripLabel7.Enabled = true;
					FontFamilyComboBox.Enabled = true;
					toolStripLabel8.Enabled = true;
					FontSizeComboBox.Enabled = true;

					toolStripLabel9.Enabled = true;
					TextBold.Enabled = true;
					TextItalic.Enabled = true;
					btnUL.Enabled = true;

					toolStripLabel10.Enabled = true;
					TextLeft.Enabled = true;
					TextCenter.Enabled = true;
					TextRight.Enabled = true;
					break;
			}
		}
		#endregion

	}
}
