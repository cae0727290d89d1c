namespace MiteVio.DRADEBEX.MN01902 {
	partial class MN01902 {
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// 掲示盤の画面 (richDenko とその裏の richDenkoBuffer)、書式のツールバー、開始ボタン
		/// </summary>
		private void InitializeComponent() {
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.TextForegroundButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
			this.TextBackgroundButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
			this.FontFamilyComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
			this.FontSizeComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
			this.TextBold = new System.Windows.Forms.ToolStripButton();
			this.TextItalic = new System.Windows.Forms.ToolStripButton();
			this.btnUL = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
			this.TextLeft = new System.Windows.Forms.ToolStripButton();
			this.TextCenter = new System.Windows.Forms.ToolStripButton();
			this.TextRight = new System.Windows.Forms.ToolStripButton();
			this.richDenko = new System.Windows.Forms.RichTextBox();
			this.richDenkoBuffer = new System.Windows.Forms.RichTextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// toolStrip1
			//
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripLabel5, this.TextForegroundButton, this.toolStripLabel6, this.TextBackgroundButton,
				this.toolStripLabel7, this.FontFamilyComboBox, this.toolStripLabel8, this.FontSizeComboBox,
				this.toolStripLabel9, this.TextBold, this.TextItalic, this.btnUL,
				this.toolStripLabel10, this.TextLeft, this.TextCenter, this.TextRight});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStripLabel5.Text = "文字色";
			this.TextForegroundButton.Name = "TextForegroundButton";
			this.TextForegroundButton.ToolTipText = "文字色";
			this.toolStripLabel6.Text = "背景色";
			this.TextBackgroundButton.Name = "TextBackgroundButton";
			this.TextBackgroundButton.ToolTipText = "背景色";
			this.toolStripLabel7.Text = "フォント";
			this.FontFamilyComboBox.Name = "FontFamilyComboBox";
			this.FontFamilyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FontFamilyComboBox.Size = new System.Drawing.Size(140, 23);
			foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families) {
				this.FontFamilyComboBox.Items.Add(family.Name);
			}
			this.FontFamilyComboBox.SelectedIndexChanged += new System.EventHandler(this.FontFamilyComboBox_SelectedIndexChanged);
			this.toolStripLabel8.Text = "サイズ";
			this.FontSizeComboBox.Name = "FontSizeComboBox";
			this.FontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FontSizeComboBox.Size = new System.Drawing.Size(50, 23);
			this.FontSizeComboBox.Items.AddRange(new object[] { "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" });
			this.FontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.FontSizeComboBox_SelectedIndexChanged);
			this.toolStripLabel9.Text = "スタイル";
			this.TextBold.Name = "TextBold";
			this.TextBold.Text = "B";
			this.TextBold.ToolTipText = "太字";
			this.TextBold.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
			this.TextBold.CheckOnClick = true;
			this.TextBold.Click += new System.EventHandler(this.TextStyle_Click);
			this.TextItalic.Name = "TextItalic";
			this.TextItalic.Text = "I";
			this.TextItalic.ToolTipText = "斜体";
			this.TextItalic.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Italic);
			this.TextItalic.CheckOnClick = true;
			this.TextItalic.Click += new System.EventHandler(this.TextStyle_Click);
			this.btnUL.Name = "btnUL";
			this.btnUL.Text = "U";
			this.btnUL.ToolTipText = "下線";
			this.btnUL.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline);
			this.btnUL.CheckOnClick = true;
			this.btnUL.Click += new System.EventHandler(this.TextStyle_Click);
			this.toolStripLabel10.Text = "配置";
			this.TextLeft.Name = "TextLeft";
			this.TextLeft.Text = "左";
			this.TextLeft.ToolTipText = "左揃え";
			this.TextLeft.Click += new System.EventHandler(this.TextLeft_Click);
			this.TextCenter.Name = "TextCenter";
			this.TextCenter.Text = "中";
			this.TextCenter.ToolTipText = "中央揃え";
			this.TextCenter.Click += new System.EventHandler(this.TextCenter_Click);
			this.TextRight.Name = "TextRight";
			this.TextRight.Text = "右";
			this.TextRight.ToolTipText = "右揃え";
			this.TextRight.Click += new System.EventHandler(this.TextRight_Click);
			//
			// richDenko
			//
			this.richDenko.Name = "richDenko";
			this.richDenko.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.richDenko.Location = new System.Drawing.Point(12, 40);
			this.richDenko.Size = new System.Drawing.Size(400, 200);
			this.richDenko.WordWrap = false;
			this.richDenko.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.richDenko.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richDenko.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
			//
			// richDenkoBuffer
			//
			this.richDenkoBuffer.Name = "richDenkoBuffer";
			this.richDenkoBuffer.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.richDenkoBuffer.Location = new System.Drawing.Point(12, 40);
			this.richDenkoBuffer.Size = new System.Drawing.Size(400, 200);
			this.richDenkoBuffer.WordWrap = false;
			this.richDenkoBuffer.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.richDenkoBuffer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richDenkoBuffer.ReadOnly = true;
			this.richDenkoBuffer.TabStop = false;
			//
			// button1
			//
			this.button1.Name = "button1";
			this.button1.Text = "開始";
			this.button1.Size = new System.Drawing.Size(90, 30);
			this.button1.Location = new System.Drawing.Point(322, 252);
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// MN01902
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(560, 300);
			this.Controls.Add(this.richDenko);
			this.Controls.Add(this.richDenkoBuffer);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.toolStrip1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MN01902";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "プレビュー";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel5;
		private System.Windows.Forms.ToolStripDropDownButton TextForegroundButton;
		private System.Windows.Forms.ToolStripLabel toolStripLabel6;
		private System.Windows.Forms.ToolStripDropDownButton TextBackgroundButton;
		private System.Windows.Forms.ToolStripLabel toolStripLabel7;
		private System.Windows.Forms.ToolStripComboBox FontFamilyComboBox;
		private System.Windows.Forms.ToolStripLabel toolStripLabel8;
		private System.Windows.Forms.ToolStripComboBox FontSizeComboBox;
		private System.Windows.Forms.ToolStripLabel toolStripLabel9;
		private System.Windows.Forms.ToolStripButton TextBold;
		private System.Windows.Forms.ToolStripButton TextItalic;
		private System.Windows.Forms.ToolStripButton btnUL;
		private System.Windows.Forms.ToolStripLabel toolStripLabel10;
		private System.Windows.Forms.ToolStripButton TextLeft;
		private System.Windows.Forms.ToolStripButton TextCenter;
		private System.Windows.Forms.ToolStripButton TextRight;
		private System.Windows.Forms.RichTextBox richDenko;
		private System.Windows.Forms.RichTextBox richDenkoBuffer;
		private System.Windows.Forms.Button button1;
	}
}
