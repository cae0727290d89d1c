using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.CustomControl;

namespace MiteVio.DRADEBEX.CM02300
{
	/// <summary>
	/// 記録入力画面
	/// </summary>
	public partial class CM02300 : System.Windows.Forms.UserControl, IPage, IHostFunctionClient
    {
		/// <summary>
		/// The three Top8 panels share one location and start hidden, so only one should be shown
		/// at a time.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonInputComment = new System.Windows.Forms.Button();
            this.buttonRollCall = new System.Windows.Forms.Button();
            this.buttonDeleteKiroku = new System.Windows.Forms.Button();
            this.buttonEditJyuni = new System.Windows.Forms.Button();
            this.checkBoxBatchInput = new System.Windows.Forms.CheckBox();
            this.dataGridMain = new System.Windows.Forms.DataGridView();
            this.colKyogisyano = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLane = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKyogisya = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSyozoku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigi1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigi2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigi3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTop8_3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigi4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigi5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTop8_5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSigi6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKiroku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colJyuni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTokuten = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBiko = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonF1 = new System.Windows.Forms.Button();
            this.buttonF2 = new System.Windows.Forms.Button();
            this.buttonF3 = new System.Windows.Forms.Button();
            this.buttonF4 = new System.Windows.Forms.Button();
            this.buttonF5 = new System.Windows.Forms.Button();
            this.buttonF6 = new System.Windows.Forms.Button();
            this.checkBoxAutoDevice = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxViewMode = new CustomComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.viewTukakiroku = new System.Windows.Forms.Label();
            this.viewKumi = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.viewRoundmei = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.viewKyogimei = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonRekidai = new System.Windows.Forms.Button();
            this.buttonEditKiroku = new System.Windows.Forms.Button();
            this.panelNormal = new System.Windows.Forms.Panel();
            this.buttonTop8_3Election = new System.Windows.Forms.Button();
            this.panelTop8_3 = new System.Windows.Forms.Panel();
            this.buttonTop8_3Release = new System.Windows.Forms.Button();
            this.buttonTop8_5Election = new System.Windows.Forms.Button();
            this.panelTop8_5 = new System.Windows.Forms.Panel();
            this.buttonTop8_5Release = new System.Windows.Forms.Button();
            this.buttonEditPoint = new System.Windows.Forms.Button();
            this.panelDenko = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxAccess = new System.Windows.Forms.CheckBox();
            this.checkBoxWindAccess = new System.Windows.Forms.CheckBox();
            this.viewDeviceStatus = new System.Windows.Forms.Label();
            this.viewWindDeviceStatus = new System.Windows.Forms.Label();
            this.viewPortName = new System.Windows.Forms.Label();
            this.viewWindPortName = new System.Windows.Forms.Label();
            this.PanelSubDenko = new System.Windows.Forms.GroupBox();
            this.checkBoxDenkoAccess = new System.Windows.Forms.CheckBox();
            this.viewDenkoDeviceStatus = new System.Windows.Forms.Label();
            this.viewSubDenkoDeviceStatus = new System.Windows.Forms.Label();
            this.checkBoxSubDenkoAccess = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelNormal.SuspendLayout();
            this.panelTop8_3.SuspendLayout();
            this.panelTop8_5.SuspendLayout();
            this.panelDenko.SuspendLayout();
            this.PanelSubDenko.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonInputComment
            // 
            this.buttonInputComment.Location = new System.Drawing.Point(195, 53);
            this.buttonInputComment.Name = "buttonInputComment";
            this.buttonInputComment.Size = new System.Drawing.Size(90, 25);
            this.buttonInputComment.TabIndex = 15;
            this.buttonInputComment.TabStop = false;
            this.buttonInputComment.Text = "コメント入力";
            this.buttonInputComment.UseVisualStyleBackColor = true;
            this.buttonInputComment.Click += new System.EventHandler(this.OnClickButtonInputComment);
            // 
            // buttonRollCall
            // 
            this.buttonRollCall.Location = new System.Drawing.Point(291, 53);
            this.buttonRollCall.Name = "buttonRollCall";
            this.buttonRollCall.Size = new System.Drawing.Size(56, 25);
            this.buttonRollCall.TabIndex = 16;
            this.buttonRollCall.TabStop = false;
            this.buttonRollCall.Text = "出/欠";
            this.buttonRollCall.UseVisualStyleBackColor = true;
            this.buttonRollCall.Click += new System.EventHandler(this.OnClickButtonRollCall);
            // 
            // buttonDeleteKiroku
            // 
            this.buttonDeleteKiroku.Location = new System.Drawing.Point(435, 53);
            this.buttonDeleteKiroku.Name = "buttonDeleteKiroku";
            this.buttonDeleteKiroku.Size = new System.Drawing.Size(76, 25);
            this.buttonDeleteKiroku.TabIndex = 17;
            this.buttonDeleteKiroku.TabStop = false;
            this.buttonDeleteKiroku.Text = "記録削除";
            this.buttonDeleteKiroku.UseVisualStyleBackColor = true;
            this.buttonDeleteKiroku.Click += new System.EventHandler(this.OnClickButtonDeleteKiroku);
            // 
            // buttonEditJyuni
            // 
            this.buttonEditJyuni.Location = new System.Drawing.Point(517, 53);
            this.buttonEditJyuni.Name = "buttonEditJyuni";
            this.buttonEditJyuni.Size = new System.Drawing.Size(76, 25);
            this.buttonEditJyuni.TabIndex = 18;
            this.buttonEditJyuni.TabStop = false;
            this.buttonEditJyuni.Text = "順位編集";
            this.buttonEditJyuni.UseVisualStyleBackColor = true;
            this.buttonEditJyuni.Click += new System.EventHandler(this.OnClickButtonEditJyuni);
            // 
            // checkBoxBatchInput
            // 
            this.checkBoxBatchInput.AutoSize = true;
            this.checkBoxBatchInput.Location = new System.Drawing.Point(693, 57);
            this.checkBoxBatchInput.Name = "checkBoxBatchInput";
            this.checkBoxBatchInput.Size = new System.Drawing.Size(86, 19);
            this.checkBoxBatchInput.TabIndex = 21;
            this.checkBoxBatchInput.TabStop = false;
            this.checkBoxBatchInput.Text = "一括入力";
            this.checkBoxBatchInput.UseVisualStyleBackColor = true;
            // 
            // dataGridMain
            // 
            this.dataGridMain.AllowUserToAddRows = false;
            this.dataGridMain.AllowUserToDeleteRows = false;
            this.dataGridMain.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.dataGridMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridMain.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridMain.ColumnHeadersHeight = 41;
            this.dataGridMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKyogisyano,
            this.colLane,
            this.colNumber,
            this.colKyogisya,
            this.colSyozoku,
            this.colSigi1,
            this.colSigi2,
            this.colSigi3,
            this.colTop8_3,
            this.colSigi4,
            this.colSigi5,
            this.colTop8_5,
            this.colSigi6,
            this.colKiroku,
            this.colJyuni,
            this.colTokuten,
            this.colComment,
            this.colBiko});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridMain.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridMain.Location = new System.Drawing.Point(8, 85);
            this.dataGridMain.MultiSelect = false;
            this.dataGridMain.Name = "dataGridMain";
            this.dataGridMain.ReadOnly = true;
            this.dataGridMain.RowHeadersVisible = false;
            this.dataGridMain.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dataGridMain.RowTemplate.Height = 41;
            this.dataGridMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridMain.Size = new System.Drawing.Size(1001, 495);
            this.dataGridMain.TabIndex = 22;
            this.dataGridMain.TabStop = false;
            this.dataGridMain.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.OnSortCompareDataGridMain);
            this.dataGridMain.Sorted += new System.EventHandler(this.OnSortedDataGridMain);
            this.dataGridMain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellDoubleClickDataGridMain);
            this.dataGridMain.ColumnDividerDoubleClick += new System.Windows.Forms.DataGridViewColumnDividerDoubleClickEventHandler(this.OnColumnDividerDoubleClickDataGridView);
            this.dataGridMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownDataGridMain);
            this.dataGridMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.OnColumnWidthChangedDataGridView);
            this.dataGridMain.SelectionChanged += new System.EventHandler(this.OnSelectionChangedDataGridMain);
            // 
            // colKyogisyano
            // 
            this.colKyogisyano.HeaderText = "競技者No";
            this.colKyogisyano.Name = "colKyogisyano";
            this.colKyogisyano.ReadOnly = true;
            this.colKyogisyano.Visible = false;
            // 
            // colLane
            // 
            this.colLane.HeaderText = "試技";
            this.colLane.Name = "colLane";
            this.colLane.ReadOnly = true;
            this.colLane.Width = 65;
            // 
            // colNumber
            // 
            this.colNumber.HeaderText = "ﾅﾝﾊﾞｰ";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            this.colNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNumber.Width = 65;
            // 
            // colKyogisya
            // 
            this.colKyogisya.HeaderText = "ｶﾅ\n競技者名";
            this.colKyogisya.Name = "colKyogisya";
            this.colKyogisya.ReadOnly = true;
            this.colKyogisya.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSyozoku
            // 
            this.colSyozoku.HeaderText = "所属\n所属地";
            this.colSyozoku.Name = "colSyozoku";
            this.colSyozoku.ReadOnly = true;
            this.colSyozoku.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSigi1
            // 
            this.colSigi1.HeaderText = "1";
            this.colSigi1.Name = "colSigi1";
            this.colSigi1.ReadOnly = true;
            this.colSigi1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSigi1.Width = 70;
            // 
            // colSigi2
            // 
            this.colSigi2.HeaderText = "2";
            this.colSigi2.Name = "colSigi2";
            this.colSigi2.ReadOnly = true;
            this.colSigi2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSigi2.Width = 70;
            // 
            // colSigi3
            // 
            this.colSigi3.HeaderText = "3";
            this.colSigi3.Name = "colSigi3";
            this.colSigi3.ReadOnly = true;
            this.colSigi3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSigi3.Width = 70;
            // 
            // colTop8_3
            // 
            this.colTop8_3.HeaderText = "TOP8(3)";
            this.colTop8_3.Name = "colTop8_3";
            this.colTop8_3.ReadOnly = true;
            this.colTop8_3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTop8_3.Visible = false;
            this.colTop8_3.Width = 70;
            // 
            // colSigi4
            // 
            this.colSigi4.HeaderText = "4";
            this.colSigi4.Name = "colSigi4";
            this.colSigi4.ReadOnly = true;
            this.colSigi4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSigi4.Visible = false;
            this.colSigi4.Width = 70;
            // 
            // colSigi5
            // 
            this.colSigi5.HeaderText = "5";
            this.colSigi5.Name = "colSigi5";
            this.colSigi5.ReadOnly = true;
            this.colSigi5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSigi5.Visible = false;
            this.colSigi5.Width = 70;
            // 
            // colTop8_5
            // 
            this.colTop8_5.HeaderText = "TOP8(5)";
            this.colTop8_5.Name = "colTop8_5";
            this.colTop8_5.ReadOnly = true;
            this.colTop8_5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTop8_5.Visible = false;
            this.colTop8_5.Width = 70;
            // 
            // colSigi6
            // 
            this.colSigi6.HeaderText = "6";
            this.colSigi6.Name = "colSigi6";
            this.colSigi6.ReadOnly = true;
            this.colSigi6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSigi6.Visible = false;
            this.colSigi6.Width = 70;
            // 
            // colKiroku
            // 
            this.colKiroku.HeaderText = "記録";
            this.colKiroku.Name = "colKiroku";
            this.colKiroku.ReadOnly = true;
            this.colKiroku.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKiroku.Width = 70;
            // 
            // colJyuni
            // 
            this.colJyuni.HeaderText = "順位";
            this.colJyuni.Name = "colJyuni";
            this.colJyuni.ReadOnly = true;
            this.colJyuni.Width = 70;
            // 
            // colTokuten
            // 
            this.colTokuten.HeaderText = "得点";
            this.colTokuten.Name = "colTokuten";
            this.colTokuten.ReadOnly = true;
            this.colTokuten.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTokuten.Visible = false;
            this.colTokuten.Width = 70;
            // 
            // colComment
            // 
            this.colComment.HeaderText = "ｺﾒﾝﾄ";
            this.colComment.Name = "colComment";
            this.colComment.ReadOnly = true;
            this.colComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colBiko
            // 
            this.colBiko.HeaderText = "備考";
            this.colBiko.Name = "colBiko";
            this.colBiko.ReadOnly = true;
            this.colBiko.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // buttonF1
            // 
            this.buttonF1.Location = new System.Drawing.Point(2, 3);
            this.buttonF1.Name = "buttonF1";
            this.buttonF1.Size = new System.Drawing.Size(80, 25);
            this.buttonF1.TabIndex = 24;
            this.buttonF1.TabStop = false;
            this.buttonF1.Text = "F1：紹介";
            this.buttonF1.UseVisualStyleBackColor = true;
            this.buttonF1.Click += new System.EventHandler(this.OnClickButtonFunction);
            // 
            // buttonF2
            // 
            this.buttonF2.Location = new System.Drawing.Point(88, 3);
            this.buttonF2.Name = "buttonF2";
            this.buttonF2.Size = new System.Drawing.Size(80, 25);
            this.buttonF2.TabIndex = 25;
            this.buttonF2.TabStop = false;
            this.buttonF2.Text = "F2：有効";
            this.buttonF2.UseVisualStyleBackColor = true;
            this.buttonF2.Click += new System.EventHandler(this.OnClickButtonFunction);
            // 
            // buttonF3
            // 
            this.buttonF3.Location = new System.Drawing.Point(174, 3);
            this.buttonF3.Name = "buttonF3";
            this.buttonF3.Size = new System.Drawing.Size(80, 25);
            this.buttonF3.TabIndex = 26;
            this.buttonF3.TabStop = false;
            this.buttonF3.Text = "F3：無効";
            this.buttonF3.UseVisualStyleBackColor = true;
            this.buttonF3.Click += new System.EventHandler(this.OnClickButtonFunction);
            // 
            // buttonF4
            // 
            this.buttonF4.Location = new System.Drawing.Point(260, 3);
            this.buttonF4.Name = "buttonF4";
            this.buttonF4.Size = new System.Drawing.Size(80, 25);
            this.buttonF4.TabIndex = 27;
            this.buttonF4.TabStop = false;
            this.buttonF4.Text = "F4：記録";
            this.buttonF4.UseVisualStyleBackColor = true;
            this.buttonF4.Click += new System.EventHandler(this.OnClickButtonFunction);
            // 
            // buttonF5
            // 
            this.buttonF5.Location = new System.Drawing.Point(346, 3);
            this.buttonF5.Name = "buttonF5";
            this.buttonF5.Size = new System.Drawing.Size(80, 25);
            this.buttonF5.TabIndex = 28;
            this.buttonF5.TabStop = false;
            this.buttonF5.Text = "F5：回転";
            this.buttonF5.UseVisualStyleBackColor = true;
            this.buttonF5.Click += new System.EventHandler(this.OnClickButtonFunction);
            // 
            // buttonF6
            // 
            this.buttonF6.Location = new System.Drawing.Point(432, 3);
            this.buttonF6.Name = "buttonF6";
            this.buttonF6.Size = new System.Drawing.Size(80, 25);
            this.buttonF6.TabIndex = 29;
            this.buttonF6.TabStop = false;
            this.buttonF6.Text = "F6：消去";
            this.buttonF6.UseVisualStyleBackColor = true;
            this.buttonF6.Click += new System.EventHandler(this.OnClickButtonFunction);
            // 
            // checkBoxAutoDevice
            // 
            this.checkBoxAutoDevice.AutoSize = true;
            this.checkBoxAutoDevice.Checked = true;
            this.checkBoxAutoDevice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoDevice.Location = new System.Drawing.Point(518, 7);
            this.checkBoxAutoDevice.Name = "checkBoxAutoDevice";
            this.checkBoxAutoDevice.Size = new System.Drawing.Size(86, 19);
            this.checkBoxAutoDevice.TabIndex = 30;
            this.checkBoxAutoDevice.TabStop = false;
            this.checkBoxAutoDevice.Text = "自動制御";
            this.checkBoxAutoDevice.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 15);
            this.label6.TabIndex = 31;
            this.label6.Text = "表示モード";
            // 
            // comboBoxViewMode
            // 
            this.comboBoxViewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxViewMode.FormattingEnabled = true;
            this.comboBoxViewMode.Location = new System.Drawing.Point(86, 55);
            this.comboBoxViewMode.Name = "comboBoxViewMode";
            this.comboBoxViewMode.Size = new System.Drawing.Size(103, 23);
            this.comboBoxViewMode.TabIndex = 32;
            this.comboBoxViewMode.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.viewTukakiroku);
            this.panel2.Controls.Add(this.viewKumi);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.viewRoundmei);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.viewKyogimei);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.buttonRekidai);
            this.panel2.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1001, 36);
            this.panel2.TabIndex = 33;
            // 
            // viewTukakiroku
            // 
            this.viewTukakiroku.AutoSize = true;
            this.viewTukakiroku.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.viewTukakiroku.ForeColor = System.Drawing.Color.Navy;
            this.viewTukakiroku.Location = new System.Drawing.Point(757, 8);
            this.viewTukakiroku.Name = "viewTukakiroku";
            this.viewTukakiroku.Size = new System.Drawing.Size(17, 16);
            this.viewTukakiroku.TabIndex = 7;
            this.viewTukakiroku.Text = "-";
            // 
            // viewKumi
            // 
            this.viewKumi.AutoSize = true;
            this.viewKumi.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.viewKumi.ForeColor = System.Drawing.Color.Navy;
            this.viewKumi.Location = new System.Drawing.Point(631, 8);
            this.viewKumi.Name = "viewKumi";
            this.viewKumi.Size = new System.Drawing.Size(17, 16);
            this.viewKumi.TabIndex = 7;
            this.viewKumi.Text = "-";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(598, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 16);
            this.label8.TabIndex = 6;
            this.label8.Text = "組：";
            // 
            // viewRoundmei
            // 
            this.viewRoundmei.AutoSize = true;
            this.viewRoundmei.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.viewRoundmei.ForeColor = System.Drawing.Color.Navy;
            this.viewRoundmei.Location = new System.Drawing.Point(513, 8);
            this.viewRoundmei.Name = "viewRoundmei";
            this.viewRoundmei.Size = new System.Drawing.Size(17, 16);
            this.viewRoundmei.TabIndex = 3;
            this.viewRoundmei.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(674, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 16);
            this.label7.TabIndex = 6;
            this.label7.Text = "通過記録：";
            // 
            // viewKyogimei
            // 
            this.viewKyogimei.AutoSize = true;
            this.viewKyogimei.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.viewKyogimei.ForeColor = System.Drawing.Color.Navy;
            this.viewKyogimei.Location = new System.Drawing.Point(68, 8);
            this.viewKyogimei.Name = "viewKyogimei";
            this.viewKyogimei.Size = new System.Drawing.Size(17, 16);
            this.viewKyogimei.TabIndex = 2;
            this.viewKyogimei.Text = "-";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(449, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 16);
            this.label9.TabIndex = 1;
            this.label9.Text = "ラウンド：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "競技名：";
            // 
            // buttonRekidai
            // 
            this.buttonRekidai.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRekidai.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.buttonRekidai.Location = new System.Drawing.Point(915, 4);
            this.buttonRekidai.Name = "buttonRekidai";
            this.buttonRekidai.Size = new System.Drawing.Size(80, 25);
            this.buttonRekidai.TabIndex = 22;
            this.buttonRekidai.TabStop = false;
            this.buttonRekidai.Text = "歴代記録";
            this.buttonRekidai.UseVisualStyleBackColor = true;
            this.buttonRekidai.Click += new System.EventHandler(this.OnClickButtonRekidai);
            // 
            // buttonEditKiroku
            // 
            this.buttonEditKiroku.Location = new System.Drawing.Point(353, 53);
            this.buttonEditKiroku.Name = "buttonEditKiroku";
            this.buttonEditKiroku.Size = new System.Drawing.Size(76, 25);
            this.buttonEditKiroku.TabIndex = 17;
            this.buttonEditKiroku.TabStop = false;
            this.buttonEditKiroku.Text = "記録編集";
            this.buttonEditKiroku.UseVisualStyleBackColor = true;
            this.buttonEditKiroku.Click += new System.EventHandler(this.OnClickButtonEditKiroku);
            // 
            // panelNormal
            // 
            this.panelNormal.Controls.Add(this.buttonTop8_3Election);
            this.panelNormal.Location = new System.Drawing.Point(812, 48);
            this.panelNormal.Name = "panelNormal";
            this.panelNormal.Size = new System.Drawing.Size(193, 32);
            this.panelNormal.TabIndex = 34;
            this.panelNormal.Visible = false;
            // 
            // buttonTop8_3Election
            // 
            this.buttonTop8_3Election.Location = new System.Drawing.Point(102, 5);
            this.buttonTop8_3Election.Name = "buttonTop8_3Election";
            this.buttonTop8_3Election.Size = new System.Drawing.Size(90, 25);
            this.buttonTop8_3Election.TabIndex = 18;
            this.buttonTop8_3Election.TabStop = false;
            this.buttonTop8_3Election.Text = "TOP8選出";
            this.buttonTop8_3Election.UseVisualStyleBackColor = true;
            this.buttonTop8_3Election.Click += new System.EventHandler(this.OnClickButtonTop8_3Election);
            // 
            // panelTop8_3
            // 
            this.panelTop8_3.Controls.Add(this.buttonTop8_3Release);
            this.panelTop8_3.Controls.Add(this.buttonTop8_5Election);
            this.panelTop8_3.Location = new System.Drawing.Point(812, 48);
            this.panelTop8_3.Name = "panelTop8_3";
            this.panelTop8_3.Size = new System.Drawing.Size(192, 32);
            this.panelTop8_3.TabIndex = 34;
            this.panelTop8_3.Visible = false;
            // 
            // buttonTop8_3Release
            // 
            this.buttonTop8_3Release.Location = new System.Drawing.Point(112, 5);
            this.buttonTop8_3Release.Name = "buttonTop8_3Release";
            this.buttonTop8_3Release.Size = new System.Drawing.Size(80, 25);
            this.buttonTop8_3Release.TabIndex = 18;
            this.buttonTop8_3Release.TabStop = false;
            this.buttonTop8_3Release.Text = "進出解除";
            this.buttonTop8_3Release.UseVisualStyleBackColor = true;
            this.buttonTop8_3Release.Click += new System.EventHandler(this.OnClickButtonTop8_3Release);
            // 
            // buttonTop8_5Election
            // 
            this.buttonTop8_5Election.Location = new System.Drawing.Point(2, 5);
            this.buttonTop8_5Election.Name = "buttonTop8_5Election";
            this.buttonTop8_5Election.Size = new System.Drawing.Size(104, 25);
            this.buttonTop8_5Election.TabIndex = 18;
            this.buttonTop8_5Election.TabStop = false;
            this.buttonTop8_5Election.Text = "TOP8(5)選出";
            this.buttonTop8_5Election.UseVisualStyleBackColor = true;
            this.buttonTop8_5Election.Click += new System.EventHandler(this.OnClickButtonTop8_5Election);
            // 
            // panelTop8_5
            // 
            this.panelTop8_5.Controls.Add(this.buttonTop8_5Release);
            this.panelTop8_5.Location = new System.Drawing.Point(812, 48);
            this.panelTop8_5.Name = "panelTop8_5";
            this.panelTop8_5.Size = new System.Drawing.Size(193, 32);
            this.panelTop8_5.TabIndex = 34;
            this.panelTop8_5.Visible = false;
            // 
            // buttonTop8_5Release
            // 
            this.buttonTop8_5Release.Location = new System.Drawing.Point(111, 5);
            this.buttonTop8_5Release.Name = "buttonTop8_5Release";
            this.buttonTop8_5Release.Size = new System.Drawing.Size(80, 25);
            this.buttonTop8_5Release.TabIndex = 18;
            this.buttonTop8_5Release.TabStop = false;
            this.buttonTop8_5Release.Text = "進出解除";
            this.buttonTop8_5Release.UseVisualStyleBackColor = true;
            this.buttonTop8_5Release.Click += new System.EventHandler(this.OnClickButtonTop8_5Release);
            // 
            // buttonEditPoint
            // 
            this.buttonEditPoint.Location = new System.Drawing.Point(599, 53);
            this.buttonEditPoint.Name = "buttonEditPoint";
            this.buttonEditPoint.Size = new System.Drawing.Size(76, 25);
            this.buttonEditPoint.TabIndex = 18;
            this.buttonEditPoint.TabStop = false;
            this.buttonEditPoint.Text = "得点編集";
            this.buttonEditPoint.UseVisualStyleBackColor = true;
            this.buttonEditPoint.Click += new System.EventHandler(this.OnClickButtonEditPoint);
            // 
            // panelDenko
            // 
            this.panelDenko.Controls.Add(this.buttonF1);
            this.panelDenko.Controls.Add(this.buttonF6);
            this.panelDenko.Controls.Add(this.buttonF2);
            this.panelDenko.Controls.Add(this.checkBoxAutoDevice);
            this.panelDenko.Controls.Add(this.buttonF3);
            this.panelDenko.Controls.Add(this.buttonF4);
            this.panelDenko.Controls.Add(this.buttonF5);
            this.panelDenko.Location = new System.Drawing.Point(8, 587);
            this.panelDenko.Name = "panelDenko";
            this.panelDenko.Size = new System.Drawing.Size(634, 32);
            this.panelDenko.TabIndex = 35;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(690, 592);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 15);
            this.label1.TabIndex = 36;
            this.label1.Text = "計測機器：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(690, 624);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 36;
            this.label2.Text = "風力計測：";
            // 
            // checkBoxAccess
            // 
            this.checkBoxAccess.AutoSize = true;
            this.checkBoxAccess.Location = new System.Drawing.Point(829, 591);
            this.checkBoxAccess.Name = "checkBoxAccess";
            this.checkBoxAccess.Size = new System.Drawing.Size(56, 19);
            this.checkBoxAccess.TabIndex = 39;
            this.checkBoxAccess.TabStop = false;
            this.checkBoxAccess.Text = "接続";
            this.checkBoxAccess.UseVisualStyleBackColor = true;
            this.checkBoxAccess.CheckedChanged += new System.EventHandler(this.checkBoxAccess_CheckedChanged);
            // 
            // checkBoxWindAccess
            // 
            this.checkBoxWindAccess.AutoSize = true;
            this.checkBoxWindAccess.Location = new System.Drawing.Point(829, 623);
            this.checkBoxWindAccess.Name = "checkBoxWindAccess";
            this.checkBoxWindAccess.Size = new System.Drawing.Size(56, 19);
            this.checkBoxWindAccess.TabIndex = 39;
            this.checkBoxWindAccess.TabStop = false;
            this.checkBoxWindAccess.Text = "接続";
            this.checkBoxWindAccess.UseVisualStyleBackColor = true;
            this.checkBoxWindAccess.CheckedChanged += new System.EventHandler(this.checkBoxWindAccess_CheckedChanged);
            // 
            // viewDeviceStatus
            // 
            this.viewDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.viewDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.viewDeviceStatus.Location = new System.Drawing.Point(891, 588);
            this.viewDeviceStatus.Name = "viewDeviceStatus";
            this.viewDeviceStatus.Size = new System.Drawing.Size(118, 23);
            this.viewDeviceStatus.TabIndex = 40;
            this.viewDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // viewWindDeviceStatus
            // 
            this.viewWindDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.viewWindDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.viewWindDeviceStatus.Location = new System.Drawing.Point(891, 620);
            this.viewWindDeviceStatus.Name = "viewWindDeviceStatus";
            this.viewWindDeviceStatus.Size = new System.Drawing.Size(118, 23);
            this.viewWindDeviceStatus.TabIndex = 40;
            this.viewWindDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // viewPortName
            // 
            this.viewPortName.AutoSize = true;
            this.viewPortName.Location = new System.Drawing.Point(771, 592);
            this.viewPortName.Name = "viewPortName";
            this.viewPortName.Size = new System.Drawing.Size(0, 15);
            this.viewPortName.TabIndex = 41;
            // 
            // viewWindPortName
            // 
            this.viewWindPortName.AutoSize = true;
            this.viewWindPortName.Location = new System.Drawing.Point(771, 624);
            this.viewWindPortName.Name = "viewWindPortName";
            this.viewWindPortName.Size = new System.Drawing.Size(0, 15);
            this.viewWindPortName.TabIndex = 41;
            // 
            // PanelSubDenko
            // 
            this.PanelSubDenko.Controls.Add(this.checkBoxDenkoAccess);
            this.PanelSubDenko.Controls.Add(this.viewDenkoDeviceStatus);
            this.PanelSubDenko.Controls.Add(this.viewSubDenkoDeviceStatus);
            this.PanelSubDenko.Controls.Add(this.checkBoxSubDenkoAccess);
            this.PanelSubDenko.Location = new System.Drawing.Point(11, 614);
            this.PanelSubDenko.Name = "PanelSubDenko";
            this.PanelSubDenko.Size = new System.Drawing.Size(631, 33);
            this.PanelSubDenko.TabIndex = 42;
            this.PanelSubDenko.TabStop = false;
            // 
            // checkBoxDenkoAccess
            // 
            this.checkBoxDenkoAccess.AutoSize = true;
            this.checkBoxDenkoAccess.Location = new System.Drawing.Point(31, 10);
            this.checkBoxDenkoAccess.Name = "checkBoxDenkoAccess";
            this.checkBoxDenkoAccess.Size = new System.Drawing.Size(109, 19);
            this.checkBoxDenkoAccess.TabIndex = 45;
            this.checkBoxDenkoAccess.TabStop = false;
            this.checkBoxDenkoAccess.Text = "フィールド電光";
            this.checkBoxDenkoAccess.UseVisualStyleBackColor = true;
            this.checkBoxDenkoAccess.CheckedChanged += new System.EventHandler(this.checkBoxDenkoAccess_CheckedChanged);
            // 
            // viewDenkoDeviceStatus
            // 
            this.viewDenkoDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.viewDenkoDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.viewDenkoDeviceStatus.Location = new System.Drawing.Point(145, 10);
            this.viewDenkoDeviceStatus.Name = "viewDenkoDeviceStatus";
            this.viewDenkoDeviceStatus.Size = new System.Drawing.Size(138, 18);
            this.viewDenkoDeviceStatus.TabIndex = 44;
            this.viewDenkoDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // viewSubDenkoDeviceStatus
            // 
            this.viewSubDenkoDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.viewSubDenkoDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.viewSubDenkoDeviceStatus.Location = new System.Drawing.Point(477, 10);
            this.viewSubDenkoDeviceStatus.Name = "viewSubDenkoDeviceStatus";
            this.viewSubDenkoDeviceStatus.Size = new System.Drawing.Size(144, 18);
            this.viewSubDenkoDeviceStatus.TabIndex = 43;
            this.viewSubDenkoDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBoxSubDenkoAccess
            // 
            this.checkBoxSubDenkoAccess.AutoSize = true;
            this.checkBoxSubDenkoAccess.Location = new System.Drawing.Point(371, 10);
            this.checkBoxSubDenkoAccess.Name = "checkBoxSubDenkoAccess";
            this.checkBoxSubDenkoAccess.Size = new System.Drawing.Size(101, 19);
            this.checkBoxSubDenkoAccess.TabIndex = 40;
            this.checkBoxSubDenkoAccess.TabStop = false;
            this.checkBoxSubDenkoAccess.Text = "補助表示盤";
            this.checkBoxSubDenkoAccess.UseVisualStyleBackColor = true;
            this.checkBoxSubDenkoAccess.CheckedChanged += new System.EventHandler(this.checkBoxSubDenkoAccess_CheckedChanged);
            // 
            // CM02300
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.PanelSubDenko);
            this.Controls.Add(this.viewWindPortName);
            this.Controls.Add(this.viewPortName);
            this.Controls.Add(this.viewWindDeviceStatus);
            this.Controls.Add(this.viewDeviceStatus);
            this.Controls.Add(this.checkBoxWindAccess);
            this.Controls.Add(this.checkBoxAccess);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.comboBoxViewMode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dataGridMain);
            this.Controls.Add(this.checkBoxBatchInput);
            this.Controls.Add(this.buttonEditPoint);
            this.Controls.Add(this.buttonEditJyuni);
            this.Controls.Add(this.buttonEditKiroku);
            this.Controls.Add(this.buttonDeleteKiroku);
            this.Controls.Add(this.buttonRollCall);
            this.Controls.Add(this.buttonInputComment);
            this.Controls.Add(this.panelDenko);
            this.Controls.Add(this.panelTop8_3);
            this.Controls.Add(this.panelTop8_5);
            this.Controls.Add(this.panelNormal);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.Name = "CM02300";
            this.Size = new System.Drawing.Size(1018, 650);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CM02300_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMain)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelNormal.ResumeLayout(false);
            this.panelTop8_3.ResumeLayout(false);
            this.panelTop8_5.ResumeLayout(false);
            this.panelDenko.ResumeLayout(false);
            this.panelDenko.PerformLayout();
            this.PanelSubDenko.ResumeLayout(false);
            this.PanelSubDenko.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
