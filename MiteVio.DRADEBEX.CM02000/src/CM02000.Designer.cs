using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.CustomControl;

namespace MiteVio.DRADEBEX.CM02000
{
    partial class CM02000
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.dataGridView = new DataGridView();
            this.colPlusMark = new DataGridViewTextBoxColumn();
            this.colPlusRank = new DataGridViewTextBoxColumn();
            this.colPlusNumber = new DataGridViewTextBoxColumn();
            this.colPlusKana = new DataGridViewTextBoxColumn();
            this.colPlusSyozokumei = new DataGridViewTextBoxColumn();
            this.colPlusKumi = new DataGridViewTextBoxColumn();
            this.colPlusLane = new DataGridViewTextBoxColumn();
            this.colPlusJyuni = new DataGridViewTextBoxColumn();
            this.colPlusKiroku = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.buttonAdd = new Button();
            this.buttonDelete = new Button();
            this.buttonRelief = new Button();
            this.groupBox1 = new GroupBox();
            this.buttonPrint = new Button();
            this.buttonExcel = new Button();
            this.radioButtonAll = new CustomRadioButton();
            this.radioButtonPlus = new CustomRadioButton();
            this.buttonClose = new Button();
            this.buttonFixation = new Button();
            this.label1 = new Label();
            this.comboBoxKiroku = new CustomComboBox();
            this.labelTyakudori = new Label();
            this.viewTyakudoriPlus = new TextBox();
            this.labelRankedByOrder = new Label();
            this.labelRankedByRecord = new Label();
            this.labelSalvage = new Label();
            this.viewTyakudori = new Label();
            this.viewPlus = new Label();
            this.viewRelief = new Label();
            this.btnPrintScreen = new Button();
            this.pnlKyogiInfo = new Panel();
            this.lblRoundMei = new Label();
            this.lblRoundMeiTitle = new Label();
            this.lblKyogiMei = new Label();
            this.lblKyogiMeiTitle = new Label();
            this.lblKyogikaiMei = new Label();
            this.lblTaikaiMeiTitle = new Label();
            this.viewJuryOfAppeal = new Label();
            this.labelJuryOfAppeal = new Label();
            this.buttonJuryOfAppeal = new Button();
            this.label2 = new Label();
            this.label3 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlKyogiInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = Color.Gainsboro;
            this.dataGridView.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dataGridView.BackgroundColor = SystemColors.Window;
            this.dataGridView.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView.ColumnHeadersHeight = 41;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.colPlusMark,
            this.colPlusRank,
            this.colPlusNumber,
            this.colPlusKana,
            this.colPlusSyozokumei,
            this.colPlusKumi,
            this.colPlusLane,
            this.colPlusJyuni,
            this.colPlusKiroku,
            this.Column10});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("MS UI Gothic", 11F);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView.DefaultCellStyle = defaultCellStyle;
            this.dataGridView.Location = new Point(14, 61);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.dataGridView.RowTemplate.Height = 41;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new Size(750, 550);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.OnCellDoubleClickDataGridView);
            this.dataGridView.ColumnDividerDoubleClick += new DataGridViewColumnDividerDoubleClickEventHandler(this.OnColumnDividerDoubleClickDataGridView);
            this.dataGridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.OnColumnWidthChangedDataGridView);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.OnSelectionChangedDataGridView);
            // 
            // colPlusMark
            // 
            this.colPlusMark.HeaderText = "";
            this.colPlusMark.Name = "colPlusMark";
            this.colPlusMark.ReadOnly = true;
            this.colPlusMark.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPlusMark.Width = 30;
            // 
            // colPlusRank
            // 
            this.colPlusRank.HeaderText = "ﾗﾝｷﾝｸﾞ";
            this.colPlusRank.Name = "colPlusRank";
            this.colPlusRank.ReadOnly = true;
            this.colPlusRank.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPlusRank.Width = 60;
            // 
            // colPlusNumber
            // 
            this.colPlusNumber.HeaderText = "ﾅﾝﾊﾞｰ";
            this.colPlusNumber.Name = "colPlusNumber";
            this.colPlusNumber.ReadOnly = true;
            this.colPlusNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPlusNumber.Width = 70;
            // 
            // colPlusKana
            // 
            this.colPlusKana.HeaderText = "ｶﾅ\n競技者名";
            this.colPlusKana.Name = "colPlusKana";
            this.colPlusKana.ReadOnly = true;
            this.colPlusKana.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPlusKana.Width = 115;
            // 
            // colPlusSyozokumei
            // 
            this.colPlusSyozokumei.HeaderText = "所属\n所属地";
            this.colPlusSyozokumei.Name = "colPlusSyozokumei";
            this.colPlusSyozokumei.ReadOnly = true;
            this.colPlusSyozokumei.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPlusSyozokumei.Width = 115;
            // 
            // colPlusKumi
            // 
            this.colPlusKumi.HeaderText = "組";
            this.colPlusKumi.Name = "colPlusKumi";
            this.colPlusKumi.ReadOnly = true;
            this.colPlusKumi.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPlusKumi.Width = 50;
            // 
            // colPlusLane
            // 
            this.colPlusLane.HeaderText = "ﾚｰﾝ";
            this.colPlusLane.Name = "colPlusLane";
            this.colPlusLane.ReadOnly = true;
            this.colPlusLane.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPlusLane.Width = 50;
            // 
            // colPlusJyuni
            // 
            this.colPlusJyuni.HeaderText = "順位";
            this.colPlusJyuni.Name = "colPlusJyuni";
            this.colPlusJyuni.ReadOnly = true;
            this.colPlusJyuni.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPlusJyuni.Width = 50;
            // 
            // colPlusKiroku
            // 
            this.colPlusKiroku.HeaderText = "記録";
            this.colPlusKiroku.Name = "colPlusKiroku";
            this.colPlusKiroku.ReadOnly = true;
            this.colPlusKiroku.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 90;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new Point(787, 129);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(80, 25);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "追加";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.OnClickButtonAdd);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new Point(787, 169);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(80, 25);
            this.buttonDelete.TabIndex = 2;
            this.buttonDelete.Text = "削除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.OnClickButtonDelete);
            // 
            // buttonRelief
            // 
            this.buttonRelief.Location = new Point(787, 231);
            this.buttonRelief.Name = "buttonRelief";
            this.buttonRelief.Size = new Size(80, 25);
            this.buttonRelief.TabIndex = 3;
            this.buttonRelief.Text = "qR";
            this.buttonRelief.UseVisualStyleBackColor = true;
            this.buttonRelief.Click += new System.EventHandler(this.OnClickButtonRelief);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonPrint);
            this.groupBox1.Controls.Add(this.buttonExcel);
            this.groupBox1.Controls.Add(this.radioButtonAll);
            this.groupBox1.Controls.Add(this.radioButtonPlus);
            this.groupBox1.Location = new Point(14, 618);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(392, 50);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new Point(278, 17);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(99, 25);
            this.buttonPrint.TabIndex = 3;
            this.buttonPrint.Text = "EXCEL印刷";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.OnClickButtonPrint);
            // 
            // buttonExcel
            // 
            this.buttonExcel.Location = new Point(173, 17);
            this.buttonExcel.Name = "buttonExcel";
            this.buttonExcel.Size = new Size(99, 25);
            this.buttonExcel.TabIndex = 2;
            this.buttonExcel.Text = "EXCEL起動";
            this.buttonExcel.UseVisualStyleBackColor = true;
            this.buttonExcel.Click += new System.EventHandler(this.OnClickButtonExcel);
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Location = new Point(82, 20);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new Size(85, 19);
            this.radioButtonAll.TabIndex = 1;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "全競技者";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.OnCheckedChangedRadioButton);
            // 
            // radioButtonPlus
            // 
            this.radioButtonPlus.AutoSize = true;
            this.radioButtonPlus.Location = new Point(6, 20);
            this.radioButtonPlus.Name = "radioButtonPlus";
            this.radioButtonPlus.Size = new Size(70, 19);
            this.radioButtonPlus.TabIndex = 0;
            this.radioButtonPlus.Text = "進出者";
            this.radioButtonPlus.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(764, 635);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(80, 25);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // buttonFixation
            // 
            this.buttonFixation.Location = new Point(678, 635);
            this.buttonFixation.Name = "buttonFixation";
            this.buttonFixation.Size = new Size(80, 25);
            this.buttonFixation.TabIndex = 3;
            this.buttonFixation.Text = "確定";
            this.buttonFixation.UseVisualStyleBackColor = true;
            this.buttonFixation.Click += new System.EventHandler(this.OnClickButtonFixation);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(784, 62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "記録表示";
            // 
            // comboBoxKiroku
            // 
            this.comboBoxKiroku.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxKiroku.FormattingEnabled = true;
            this.comboBoxKiroku.Location = new Point(787, 84);
            this.comboBoxKiroku.Name = "comboBoxKiroku";
            this.comboBoxKiroku.Size = new Size(98, 23);
            this.comboBoxKiroku.TabIndex = 6;
            this.comboBoxKiroku.TabStop = false;
            this.comboBoxKiroku.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBoxKiroku);
            // 
            // labelTyakudori
            // 
            this.labelTyakudori.AutoSize = true;
            this.labelTyakudori.Location = new Point(784, 378);
            this.labelTyakudori.Name = "labelTyakudori";
            this.labelTyakudori.Size = new Size(37, 15);
            this.labelTyakudori.TabIndex = 7;
            this.labelTyakudori.Text = "着取";
            // 
            // viewTyakudoriPlus
            // 
            this.viewTyakudoriPlus.Enabled = false;
            this.viewTyakudoriPlus.Location = new Point(787, 397);
            this.viewTyakudoriPlus.Name = "viewTyakudoriPlus";
            this.viewTyakudoriPlus.ReadOnly = true;
            this.viewTyakudoriPlus.Size = new Size(98, 22);
            this.viewTyakudoriPlus.TabIndex = 8;
            // 
            // labelRankedByOrder
            // 
            this.labelRankedByOrder.AutoSize = true;
            this.labelRankedByOrder.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelRankedByOrder.Location = new Point(784, 443);
            this.labelRankedByOrder.Name = "labelRankedByOrder";
            this.labelRankedByOrder.Size = new Size(20, 16);
            this.labelRankedByOrder.TabIndex = 9;
            this.labelRankedByOrder.Text = "Q";
            // 
            // labelRankedByRecord
            // 
            this.labelRankedByRecord.AutoSize = true;
            this.labelRankedByRecord.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelRankedByRecord.Location = new Point(784, 468);
            this.labelRankedByRecord.Name = "labelRankedByRecord";
            this.labelRankedByRecord.Size = new Size(17, 16);
            this.labelRankedByRecord.TabIndex = 10;
            this.labelRankedByRecord.Text = "q";
            // 
            // labelSalvage
            // 
            this.labelSalvage.AutoSize = true;
            this.labelSalvage.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelSalvage.Location = new Point(784, 493);
            this.labelSalvage.Name = "labelSalvage";
            this.labelSalvage.Size = new Size(28, 16);
            this.labelSalvage.TabIndex = 10;
            this.labelSalvage.Text = "qR";
            // 
            // viewTyakudori
            // 
            this.viewTyakudori.AutoSize = true;
            this.viewTyakudori.Location = new Point(820, 443);
            this.viewTyakudori.Name = "viewTyakudori";
            this.viewTyakudori.Size = new Size(0, 15);
            this.viewTyakudori.TabIndex = 9;
            // 
            // viewPlus
            // 
            this.viewPlus.AutoSize = true;
            this.viewPlus.Location = new Point(820, 468);
            this.viewPlus.Name = "viewPlus";
            this.viewPlus.Size = new Size(0, 15);
            this.viewPlus.TabIndex = 10;
            // 
            // viewRelief
            // 
            this.viewRelief.AutoSize = true;
            this.viewRelief.Location = new Point(820, 493);
            this.viewRelief.Name = "viewRelief";
            this.viewRelief.Size = new Size(0, 15);
            this.viewRelief.TabIndex = 10;
            // 
            // btnPrintScreen
            // 
            this.btnPrintScreen.Location = new Point(420, 635);
            this.btnPrintScreen.Name = "btnPrintScreen";
            this.btnPrintScreen.Size = new Size(96, 25);
            this.btnPrintScreen.TabIndex = 84;
            this.btnPrintScreen.Text = "画面印刷";
            this.btnPrintScreen.UseVisualStyleBackColor = true;
            this.btnPrintScreen.Click += new System.EventHandler(this.btnPrintScreen_Click);
            // 
            // pnlKyogiInfo
            // 
            this.pnlKyogiInfo.BackColor = SystemColors.ControlLight;
            this.pnlKyogiInfo.BorderStyle = BorderStyle.Fixed3D;
            this.pnlKyogiInfo.Controls.Add(this.lblRoundMei);
            this.pnlKyogiInfo.Controls.Add(this.lblRoundMeiTitle);
            this.pnlKyogiInfo.Controls.Add(this.lblKyogiMei);
            this.pnlKyogiInfo.Controls.Add(this.lblKyogiMeiTitle);
            this.pnlKyogiInfo.Controls.Add(this.lblKyogikaiMei);
            this.pnlKyogiInfo.Controls.Add(this.lblTaikaiMeiTitle);
            this.pnlKyogiInfo.Location = new Point(14, 12);
            this.pnlKyogiInfo.Name = "pnlKyogiInfo";
            this.pnlKyogiInfo.Size = new Size(871, 40);
            this.pnlKyogiInfo.TabIndex = 85;
            // 
            // lblRoundMei
            // 
            this.lblRoundMei.AutoEllipsis = true;
            this.lblRoundMei.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblRoundMei.ForeColor = Color.Navy;
            this.lblRoundMei.ImageAlign = ContentAlignment.TopLeft;
            this.lblRoundMei.Location = new Point(745, 11);
            this.lblRoundMei.Name = "lblRoundMei";
            this.lblRoundMei.Size = new Size(119, 20);
            this.lblRoundMei.TabIndex = 5;
            this.lblRoundMei.Text = "ラウンド";
            // 
            // lblRoundMeiTitle
            // 
            this.lblRoundMeiTitle.AutoSize = true;
            this.lblRoundMeiTitle.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblRoundMeiTitle.Location = new Point(691, 12);
            this.lblRoundMeiTitle.Name = "lblRoundMeiTitle";
            this.lblRoundMeiTitle.Size = new Size(58, 15);
            this.lblRoundMeiTitle.TabIndex = 4;
            this.lblRoundMeiTitle.Text = "ラウンド：";
            // 
            // lblKyogiMei
            // 
            this.lblKyogiMei.AutoEllipsis = true;
            this.lblKyogiMei.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblKyogiMei.ForeColor = Color.Navy;
            this.lblKyogiMei.ImageAlign = ContentAlignment.TopLeft;
            this.lblKyogiMei.Location = new Point(497, 11);
            this.lblKyogiMei.Name = "lblKyogiMei";
            this.lblKyogiMei.Size = new Size(188, 20);
            this.lblKyogiMei.TabIndex = 3;
            this.lblKyogiMei.Text = "競技名";
            // 
            // lblKyogiMeiTitle
            // 
            this.lblKyogiMeiTitle.AutoSize = true;
            this.lblKyogiMeiTitle.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblKyogiMeiTitle.Location = new Point(441, 11);
            this.lblKyogiMeiTitle.Name = "lblKyogiMeiTitle";
            this.lblKyogiMeiTitle.Size = new Size(60, 15);
            this.lblKyogiMeiTitle.TabIndex = 2;
            this.lblKyogiMeiTitle.Text = "競技名：";
            // 
            // lblKyogikaiMei
            // 
            this.lblKyogikaiMei.AutoEllipsis = true;
            this.lblKyogikaiMei.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblKyogikaiMei.ForeColor = Color.RoyalBlue;
            this.lblKyogikaiMei.Location = new Point(65, 10);
            this.lblKyogikaiMei.Name = "lblKyogikaiMei";
            this.lblKyogikaiMei.Size = new Size(370, 18);
            this.lblKyogikaiMei.TabIndex = 1;
            this.lblKyogikaiMei.Text = "あああああああああああああああああああああああああああああああああああああああああああ";
            // 
            // lblTaikaiMeiTitle
            // 
            this.lblTaikaiMeiTitle.AutoSize = true;
            this.lblTaikaiMeiTitle.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblTaikaiMeiTitle.Location = new Point(3, 12);
            this.lblTaikaiMeiTitle.Name = "lblTaikaiMeiTitle";
            this.lblTaikaiMeiTitle.Size = new Size(66, 13);
            this.lblTaikaiMeiTitle.TabIndex = 0;
            this.lblTaikaiMeiTitle.Text = "競技会名：";
            // 
            // viewJuryOfAppeal
            // 
            this.viewJuryOfAppeal.AutoSize = true;
            this.viewJuryOfAppeal.Location = new Point(820, 519);
            this.viewJuryOfAppeal.Name = "viewJuryOfAppeal";
            this.viewJuryOfAppeal.Size = new Size(0, 15);
            this.viewJuryOfAppeal.TabIndex = 87;
            // 
            // labelJuryOfAppeal
            // 
            this.labelJuryOfAppeal.AutoSize = true;
            this.labelJuryOfAppeal.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelJuryOfAppeal.Location = new Point(784, 519);
            this.labelJuryOfAppeal.Name = "labelJuryOfAppeal";
            this.labelJuryOfAppeal.Size = new Size(27, 16);
            this.labelJuryOfAppeal.TabIndex = 86;
            this.labelJuryOfAppeal.Text = "qJ";
            // 
            // buttonJuryOfAppeal
            // 
            this.buttonJuryOfAppeal.Location = new Point(787, 297);
            this.buttonJuryOfAppeal.Name = "buttonJuryOfAppeal";
            this.buttonJuryOfAppeal.Size = new Size(80, 25);
            this.buttonJuryOfAppeal.TabIndex = 88;
            this.buttonJuryOfAppeal.Text = "qJ";
            this.buttonJuryOfAppeal.UseVisualStyleBackColor = true;
            this.buttonJuryOfAppeal.Click += new System.EventHandler(this.buttonJuryOfAppeal_Click);
            // 
            // label2
            // 
            this.label2.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new Point(785, 259);
            this.label2.Name = "label2";
            this.label2.Size = new Size(113, 35);
            this.label2.TabIndex = 89;
            this.label2.Text = "救済または審判長等の決定による通過";
            // 
            // label3
            // 
            this.label3.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new Point(785, 325);
            this.label3.Name = "label3";
            this.label3.Size = new Size(113, 35);
            this.label3.TabIndex = 90;
            this.label3.Text = "ジュリーの決定による\u3000通過";
            // 
            // CM02000
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(900, 680);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonJuryOfAppeal);
            this.Controls.Add(this.viewJuryOfAppeal);
            this.Controls.Add(this.labelJuryOfAppeal);
            this.Controls.Add(this.pnlKyogiInfo);
            this.Controls.Add(this.btnPrintScreen);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.viewRelief);
            this.Controls.Add(this.labelSalvage);
            this.Controls.Add(this.viewPlus);
            this.Controls.Add(this.labelRankedByRecord);
            this.Controls.Add(this.viewTyakudori);
            this.Controls.Add(this.labelRankedByOrder);
            this.Controls.Add(this.viewTyakudoriPlus);
            this.Controls.Add(this.labelTyakudori);
            this.Controls.Add(this.comboBoxKiroku);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonFixation);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRelief);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CM02000";
            this.StartPosition = FormStartPosition.CenterParent;
            this.KeyDown += new KeyEventHandler(this.CM02000_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlKyogiInfo.ResumeLayout(false);
            this.pnlKyogiInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DataGridView dataGridView;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonRelief;
        private GroupBox groupBox1;
        private CustomRadioButton radioButtonAll;
        private CustomRadioButton radioButtonPlus;
        private Button buttonPrint;
        private Button buttonExcel;
        private Button buttonClose;
        private Button buttonFixation;
        private Label label1;
        private CustomComboBox comboBoxKiroku;
        private Label labelTyakudori;
        private TextBox viewTyakudoriPlus;
        private Label labelRankedByOrder;
        private Label labelRankedByRecord;
        private Label labelSalvage;
        private Label viewTyakudori;
        private Label viewPlus;
        private Label viewRelief;
        private Button btnPrintScreen;
        private DataGridViewTextBoxColumn colPlusMark;
        private DataGridViewTextBoxColumn colPlusRank;
        private DataGridViewTextBoxColumn colPlusNumber;
        private DataGridViewTextBoxColumn colPlusKana;
        private DataGridViewTextBoxColumn colPlusSyozokumei;
        private DataGridViewTextBoxColumn colPlusKumi;
        private DataGridViewTextBoxColumn colPlusLane;
        private DataGridViewTextBoxColumn colPlusJyuni;
        private DataGridViewTextBoxColumn colPlusKiroku;
        private DataGridViewTextBoxColumn Column10;
        private Panel pnlKyogiInfo;
        private Label lblTaikaiMeiTitle;
        private Label lblKyogikaiMei;
        private Label lblKyogiMeiTitle;
        private Label lblKyogiMei;
        private Label lblRoundMei;
        private Label lblRoundMeiTitle;
        private Label viewJuryOfAppeal;
        private Label labelJuryOfAppeal;
        private Button buttonJuryOfAppeal;
        private Label label2;
        private Label label3;
    }
}
