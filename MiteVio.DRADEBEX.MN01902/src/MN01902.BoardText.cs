/*
 * Part of the board-text form that keeps its layout and display state, draws and scrolls the board
 * screen, and turns the selected board kind into a preview and a send. Each kind's preview method
 * picks which grids from the MN01900 tabs feed MakeLayoutPreview. MakeLayoutPreview fills the
 * layout's header items through SetHeaderValues with the selected round, the group and an optional
 * header grid, then builds the example. The send methods hand the screen and underline settings to
 * InformationBoard or, for network boards, to BoardTransmitter. ReadableRtf repairs wide-character
 * escapes in RTF written by Mono's RichTextBox.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.ClientUtilities.Transmission;
using static MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker.InformationBoardText;

namespace MiteVio.DRADEBEX.MN01902 {
	public partial class MN01902 {

		#region Field
		// 種別番号とレイアウト番号 (MN01900 から)、レイアウトの見出しの行数・明細の行数・明細の段組み
		private int SYUBETUNO;
		private int LAYOUTNO;
		private int HEADCNT;
		private int RECCNT;
		private int MULTILINE;
		// 下線 (0 なし)、下線の行、下線の色
		private int ULFlag;
		private int ULLine;
		private int ULColor;
		// 着順に単位 (着) を付ける
		private bool TYAKUDORI_TANI_FLG;
		// プログラムが選択を変えたとき、次の選択の変化でツールバーを選択のフォントに合わせない
		private bool onAppOperation;
		// フリーレイアウトを8号機の全角 (1) で送るか半角 (0) で送るか
		private int CBZenHan_ItemIndex;
		// 競技情報の組、ラウンド
		private string selectedGroup;
		private ViewRoundData SelectedRound;
		// 競技一覧の日付・種目・性別
		private object KYOGIHIDUKE;
		private string KYOGISYUMOKU;
		private string KYOGISEIBETU;
		// MN01900 のタブの画面と一覧
		private RichTextBox ParentDenko;
		private DataGridView tblCondition;
		private DataGridView tblKyougiResult;
		private DataGridView tblKanmonResult;
		private DataGridView tblKukanResult;
		private DataGridView tblKyougiRekidai;
		private DataGridView tblKyougiOrder;
		private DataGridView tblKyougiPlus;
		private DataSet tblKyougiLap;
		private DataGridView tblTimeRace;
		private DataGridView tblTimeRaceRekidai;
		private DataGridView tblTimeRaceOrder;
		private DataGridView tblTimeRaceKyogi;
		private DataGridView tblKonsei;
		private DataGridView tblKonseiRekidai;
		private DataGridView tblKonseiKyogi;
		private DataGridView tblTaiko;
		private DataGridView tblTaikoKyogi;
		private DataGridView tblTimeTable;

		/// <summary>
		/// 色の名前 (パレット InformationBoardText.Palette の順)
		/// </summary>
		private static readonly string[] ColorNames = {
			"黒", "白", "赤", "赤紫", "桃色", "青", "水色", "紺", "緑", "黄緑", "黄色", "オリーブ", "茶色", "橙色", "紫", "薄紫", "透明"
		};
		#endregion

		#region 画面
		/// <summary>
		/// 色の見本 (colimgs) を作り、文字色と背景色のメニューに色を並べる (背景色に透明はない)
		/// </summary>
		private void setColorImages() {
			// Loops over colimgs, so ColorNames and Palette must have at least as many entries.
			// Each bitmap is shared by the foreground and background menu items of its colour.
			for (int i = 0; i < colimgs.Length; i++) {
				Bitmap img = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(img)) {
					g.Clear(Palette[i]);
					g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
				}
				colimgs[i] = new COLTOIMG(ColorNames[i], Palette[i], img);
				TextForegroundButton.DropDownItems.Add(ColorNames[i], img, Foreground_Click);
				if (Palette[i] != Color.Transparent) {
					TextBackgroundButton.DropDownItems.Add(ColorNames[i], img, Background_Click);
				}
			}
		}

		/// <summary>
		/// 画面を空にして文字の書式を画面の既定に戻し、裏の画面を同じ位置と大きさに、フォームを画面の大きさに合わせる
		/// </summary>
		private void InitializeRichTextBox() {
			richDenko.Clear();
			// After Clear, the selection format is reset to the control's own font and colour, so
			// text added next does not inherit the last formatting used.
			richDenko.SelectionFont = richDenko.Font;
			richDenko.SelectionColor = richDenko.ForeColor;
			richDenkoBuffer.Bounds = richDenko.Bounds;
			// Places the button 12 pixels under the screen, right-aligned with it but never left
			// of x 12. For example, a screen ending at x 500 with an 80-wide button gives x 420.
			button1.Location = new Point(Math.Max(richDenko.Right - button1.Width, 12), richDenko.Bottom + 12);
			// Form width fits the wider of the screen and the toolbar, plus a 12-pixel margin; the
			// height ends 12 pixels below the button.
			ClientSize = new Size(Math.Max(richDenko.Right, toolStrip1.PreferredSize.Width) + 12, button1.Bottom + 12);
		}

		/// <summary>
		/// 画面のまわり (前の枠線) をフォームの背景色で塗る
		/// </summary>
		private void ClearClientRectForRichTextBox() {
			using (Graphics g = CreateGraphics())
			using (Brush brush = new SolidBrush(BackColor)) {
				// Inflating by 2 covers the one-pixel border that DrawBorderLine puts just outside
				// the box, with a pixel to spare.
				g.FillRectangle(brush, Rectangle.Inflate(richDenko.Bounds, 2, 2));
			}
		}

		/// <summary>
		/// 画面のすぐ外に枠線を引く (掲示盤の大きさを見せる)
		/// </summary>
		private void DrawBorderLine(RichTextBox box) {
			using (Graphics g = CreateGraphics()) {
				// Starting at Left - 1 and Top - 1 with Width + 1 and Height + 1 puts each edge
				// one pixel outside the box. The line is drawn directly rather than in a paint
				// handler, so it lasts only until that area is repainted.
				g.DrawRectangle(Pens.DimGray, box.Left - 1, box.Top - 1, box.Width + 1, box.Height + 1);
			}
		}

		/// <summary>
		/// 縦のスクロールを pos 行目 (0 から) へ
		/// </summary>
		private void SetVScroll(ref RichTextBox box, int pos) {
			// A line past the end leaves the caret where it is, and ScrollToCaret then just keeps
			// the current caret in view.
			if (pos < box.Lines.Length) {
				box.Select(box.GetFirstCharIndexFromLine(pos), 0);
			}
			box.ScrollToCaret();
		}

		/// <summary>
		/// 横のスクロールを今の行の pos 桁目 (0 から) へ
		/// </summary>
		private void SetHScroll(ref RichTextBox box, int pos) {
			int line = box.GetLineFromCharIndex(box.SelectionStart);
			if (line < box.Lines.Length) {
				// Clamps the column to the line's length, so pos 25 on a 10-character line puts
				// the caret at its end.
				box.Select(box.GetFirstCharIndexFromLine(line) + Math.Min(pos, box.Lines[line].Length), 0);
			}
			box.ScrollToCaret();
		}

		/// <summary>
		/// Mono のリッチテキストの書く RTF は U+0100 からの文字を \'XXXX (16進4桁) と書き、読むときは \'XX (2桁) と読むので、
		/// 全角の文字が化ける。Mono の書いた RTF のその文字を \uN? にする (ほかの RTF はそのまま)
		/// </summary>
		private static string ReadableRtf(string rtf) {
			if (rtf == null || !rtf.Contains(@"{\*\generator Mono RichTextBox;}")) {
				return rtf;
			}
			return Regex.Replace(rtf, @"\\'([0-9A-F]{4})", m => @"\u" + (short)Convert.ToInt32(m.Groups[1].Value, 16) + "?");
		}
		#endregion

		#region 種別ごとのプレビュー
		/// <summary>
		/// 競技 (スタート・結果・オーダー・ラップなど): 見出しは競技・ラウンド・組、見出しの一覧は歴代記録、明細は競技の一覧
		/// (オーダーはオーダーの一覧、ラップはラップの表)
		/// </summary>
		private void MakeKyogiPreview() {
			MakeLayoutPreview(tblKyougiRekidai, tblKyougiResult, null, null);
		}

		/// <summary>
		/// 関門 (種別 20、22) と区間 (23、25) の結果
		/// </summary>
		private void MakeKanmonKukanResultPreview() {
			// Only kinds 20 and 22 use the checkpoint grid; every other kind, 23 and 25 included,
			// uses the section grid.
			MakeLayoutPreview(tblKyougiRekidai, (SYUBETUNO == 20 || SYUBETUNO == 22) ? tblKanmonResult : tblKukanResult, null, null);
		}

		/// <summary>
		/// ＋α (着取り＋記録の通過者)
		/// </summary>
		private void MakeKyogiPlusPreview() {
			MakeLayoutPreview(tblKyougiRekidai, tblKyougiPlus, null, null);
		}

		/// <summary>
		/// 混成集計: 見出しは混成の競技の一覧の今の行、見出しの一覧は歴代記録、明細は競技者の一覧
		/// </summary>
		private void MakeKonseiPreview() {
			MakeLayoutPreview(tblKonseiRekidai, tblKonsei, tblKonseiKyogi, null);
		}

		/// <summary>
		/// 対抗戦集計: 見出しは対抗戦の一覧の今の行、明細は所属の一覧
		/// </summary>
		private void MakeTaikoPreview() {
			MakeLayoutPreview(tblTaiko, tblTaikoKyogi, tblTaikoKyogi, null);
		}

		/// <summary>
		/// コンディション: 見出しはコンディションの一覧の今の行
		/// </summary>
		private void MakeConditionPreview() {
			MakeLayoutPreview(tblCondition, tblCondition, tblCondition, null);
		}

		/// <summary>
		/// 競技一覧: 見出しは日付・種目・性別、明細は競技一覧の行
		/// </summary>
		private void MakeTimeTablePreview() {
			// Converts the stored selections back here. A null KYOGIHIDUKE becomes
			// DateTime.MinValue and a null kind or sex string becomes 0, while non-numeric text
			// throws FormatException.
			MakeLayoutPreview(tblTimeTable, tblTimeTable, null,
				TimeTableValues(Convert.ToDateTime(KYOGIHIDUKE), Convert.ToInt32(KYOGISYUMOKU), Convert.ToInt32(KYOGISEIBETU)));
		}

		/// <summary>
		/// タイムレース集計: 見出しはタイムレースの競技の一覧の今の行、見出しの一覧は歴代記録、明細は集計の順位
		/// </summary>
		private void MakeTimeRacePreview() {
			MakeLayoutPreview(tblTimeRaceRekidai, tblTimeRace, tblTimeRaceKyogi, null);
		}

		/// <summary>
		/// レイアウトの見出しの項目に値を入れ、一覧からレイアウトの画面を作る
		/// </summary>
		private void MakeLayoutPreview(DataGridView grid1, DataGridView grid2, DataGridView headerGrid, string[] timeTableValues) {
			// Header items are set before MakeLayoutExample runs. The grids go by ref, but only
			// this method's parameters are passed, so a reassignment there never changes the
			// fields the preview methods supplied.
			SetHeaderValues(tblLayout, SelectedRound, selectedGroup, headerGrid, timeTableValues);
			MakeLayoutExample(ref grid1, ref grid2);
		}
		#endregion

		#region 送信 (電文は掲示盤の共通の形: InformationBoard)
		/// <summary>速報型掲示板 (1、5、6、7)。引数なしは消灯</summary>
		private void SendDenko1(RichTextBox rich) => InformationBoard.Send(Denko, rich, 0, 0, 0);
		/// <summary>
		/// Boards without underlining pass 0 for the flag, line and colour. Every no-argument
		/// overload in this region clears through InformationBoard.Clear with the same Denko
		/// settings.
		/// </summary>
		private void SendDenko1() => InformationBoard.Clear(Denko);

		/// <summary>順位速報掲示板 (2)、D-コム２ (15)。下線付き</summary>
		private void SendDenko2(RichTextBox rich, int ulFlag, int ulLine, int ulColor) => InformationBoard.Send(Denko, rich, ulFlag, ulLine, ulColor);
		private void SendDenko2() => InformationBoard.Clear(Denko);

		/// <summary>IP リストの送り先 (DenkoSockServer、DenkoSockPortFree) の順位速報型掲示板。引数なしは全部の送り先を消灯</summary>
		private void SendDenko3(RichTextBox rich, int ulFlag, int ulLine, int ulColor) =>
			BoardTransmitter.Send(Denko.DenkoSockServer, Denko.DenkoSockPortFree, InformationBoard.ScreenFrames(Denko, rich, ulFlag, ulLine, ulColor));
		/// <summary>
		/// Sending goes through BoardTransmitter to the DenkoSockServer and DenkoSockPortFree
		/// settings, with frames built by InformationBoard.ScreenFrames. Clearing uses
		/// InformationBoard.Clear, as the other kinds do.
		/// </summary>
		private void SendDenko3() => InformationBoard.Clear(Denko);

		/// <summary>電光掲示板8号機</summary>
		private void SendDenko4(RichTextBox rich) => InformationBoard.Send(Denko, rich, 0, 0, 0);
		private void SendDenko4() => InformationBoard.Clear(Denko);

		/// <summary>順位速報掲示板 s-type (9)</summary>
		private void SendDenko5(RichTextBox rich) => InformationBoard.Send(Denko, rich, 0, 0, 0);
		private void SendDenko5() => InformationBoard.Clear(Denko);

		/// <summary>新表示盤追尾型 (10)。下線付き</summary>
		private void SendDenko6(RichTextBox rich, int ulFlag, int ulLine, int ulColor) => InformationBoard.Send(Denko, rich, ulFlag, ulLine, ulColor);
		private void SendDenko6() => InformationBoard.Clear(Denko);

		/// <summary>D-コム５ (11、12)</summary>
		private void SendDenko7(RichTextBox rich) => InformationBoard.Send(Denko, rich, 0, 0, 0);
		private void SendDenko7() => InformationBoard.Clear(Denko);

		/// <summary>D-COM4 (13)、太鼓 (14)。下線付き</summary>
		private void SendDenko8(RichTextBox rich, int ulFlag, int ulLine, int ulColor) => InformationBoard.Send(Denko, rich, ulFlag, ulLine, ulColor);
		private void SendDenko8() => InformationBoard.Clear(Denko);

		/// <summary>表形式ドラム (16)</summary>
		private void SendDenko16(RichTextBox rich) => InformationBoard.Send(Denko, rich, 0, 0, 0);
		private void SendDenko16() => InformationBoard.Clear(Denko);

		/// <summary>ＢＲ表示盤 (17)</summary>
		private void SendDenko17(RichTextBox rich) => InformationBoard.Send(Denko, rich, 0, 0, 0);
		private void SendDenko17() => InformationBoard.Clear(Denko);

		/// <summary>ＢＭ表示盤 (18)</summary>
		private void SendDenko18(RichTextBox rich) => InformationBoard.Send(Denko, rich, 0, 0, 0);
		private void SendDenko18() => InformationBoard.Clear(Denko);

		/// <summary>IP リストの送り先の VGA 表示盤 (100)。引数なしは全部の送り先を消灯</summary>
		private void SendDenko100(RichTextBox rich, int ulFlag, int ulLine, int ulColor) => SendDenko3(rich, ulFlag, ulLine, ulColor);
		/// <summary>
		/// Kind 100 reuses SendDenko3, so any change to that network send path affects both.
		/// </summary>
		private void SendDenko100() => InformationBoard.Clear(Denko);
		#endregion
	}
}
