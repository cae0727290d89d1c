/*
 * This is the free-layout tab. InitializeData reads the board size and the free layouts saved for
 * that board into the combo box. Picking a layout loads its body into the rich text box and sets
 * the background colour. Key presses in the text box go up through FunctionKeyDownEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UM00100;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 電光掲示盤表示の「フリーレイアウト」タブ: 掲示盤のフリーレイアウト (TBL_FREELAYOUT) を選んで、その文字を
    /// 掲示盤の画面として編集する。送信とプレビューはこの文字を送る (種別 0)。
    /// </summary>
    public class MN01901 : UserControl
    {
        /// <summary>
        /// The box is public so the owning form can take the edited text as the screen to send.
        /// </summary>
        public RichTextBox richTextFreeLayout;
        private ComboBox layoutList;

        public event MN01901FunctionKeyDownEventHandleer FunctionKeyDownEvent;

        public MN01901()
        {
            // DropDownList allows only saved layouts to be picked, never typed text.
            this.layoutList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 8), Width = 300 };
            this.layoutList.SelectedIndexChanged += this.layoutList_SelectedIndexChanged;
            this.richTextFreeLayout = new RichTextBox
            {
                Location = new Point(8, 40),
                Size = new Size(950, 550),
                Font = new Font("MS Gothic", 16F),
                WordWrap = false,
                BackColor = Color.Black,
                ForeColor = Color.White
            };
            // Only key presses in the text box are forwarded. The combo box does not raise
            // FunctionKeyDownEvent.
            this.richTextFreeLayout.KeyDown += this.OnKeyDown;
            this.Controls.Add(TabGrids.Caption("レイアウト", 8, 12));
            this.Controls.Add(this.layoutList);
            this.Controls.Add(this.richTextFreeLayout);
        }

        /// <summary>
        /// 掲示盤の色の数
        /// </summary>
        public int ColorCount { get; set; }

        /// <summary>
        /// 掲示盤の1行の桁数
        /// </summary>
        public int ColumnCount { get; set; }

        /// <summary>
        /// 掲示盤の行数
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// 掲示盤 (denko) の大きさとフリーレイアウトを読む
        /// </summary>
        public void InitializeData(TDenko denko)
        {
            try
            {
                this.RowCount = denko.DenkoRow;
                this.ColumnCount = denko.DenkoCol;
                // The colour count comes from the palette length, not from the board settings.
                this.ColorCount = InformationBoardText.Palette.Length;
                this.layoutList.Items.Clear();
                // Each saved layout is wrapped in FreeLayout so the combo box shows its name.
                foreach (SQL_SEL1132Unit layout in Display.ExecuteSQL_SEL1132(new SQL_SEL1132Parameters { DENKONO = denko.DenkoNo }))
                {
                    this.layoutList.Items.Add(new FreeLayout(layout));
                }
                // Setting index 0 raises SelectedIndexChanged, which loads the first layout. With
                // no layouts the editor keeps its previous text.
                if (this.layoutList.Items.Count > 0)
                {
                    this.layoutList.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the tab stays usable with whatever was
                // loaded before the error.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        private void layoutList_SelectedIndexChanged(object sender, EventArgs e)
        {
            SQL_SEL1132Unit layout = ((FreeLayout)this.layoutList.SelectedItem).Layout;
            // A null body is treated as empty text.
            string body = layout.BODY_ ?? string.Empty;
            // Only a body that starts with the RTF header goes to Rtf. Assigning non-RTF text to
            // Rtf throws, so everything else is set as plain text.
            if (body.StartsWith(@"{\rtf"))
            {
                this.richTextFreeLayout.Rtf = body;
            }
            else
            {
                this.richTextFreeLayout.Text = body;
            }
            this.richTextFreeLayout.BackColor = InformationBoardText.ToColor(layout.BGCOLOR);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (this.FunctionKeyDownEvent != null)
            {
                this.FunctionKeyDownEvent(sender, e);
            }
        }

        /// <summary>
        /// レイアウトの一覧の1件 (名前で出す)
        /// </summary>
        private class FreeLayout
        {
            public FreeLayout(SQL_SEL1132Unit layout)
            {
                this.Layout = layout;
            }

            public SQL_SEL1132Unit Layout { get; private set; }

            public override string ToString()
            {
                // The combo box shows ToString, so the layout name is what the user sees.
                return this.Layout.LAYOUTMEI;
            }
        }
    }
}
