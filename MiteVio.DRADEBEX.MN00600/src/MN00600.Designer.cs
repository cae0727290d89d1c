namespace MiteVio.DRADEBEX.MN00600
{
    partial class MN00600
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridCal = new System.Windows.Forms.DataGridView();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kaisi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Syuryo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kyogibasyo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kyogimei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Round = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kumisuu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tyakujun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rollcall = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kyogikekka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kumiwake = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupno_data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InGroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comboBoxCChyohyo = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomComboBox();
            this.comboBoxCSexes = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonCRoad = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.radioButtonCThrow = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.radioButtonCJump = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.radioButtonCTrack = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.radioButtonCAll = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePicker = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomDateTimePicker();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridKyogi = new System.Windows.Forms.DataGridView();
            this.colKNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKKyogimei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKKyogimeikana = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKRound1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKRound2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKRound3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKRound4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKRound5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKRound6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKGroupno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKUnitData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKGroupInNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comboBoxKChyohyo = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomComboBox();
            this.comboBoxKSexes = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.radioButtonKRoad = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.radioButtonKThrow = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.radioButtonKJump = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.radioButtonKTrack = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.radioButtonKAll = new MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dataGridKojinSyozokuti = new System.Windows.Forms.DataGridView();
            this.ClmSyozokutiNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokutiMei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokutiKana = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokutiKyogisyaMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokutiKyogisyaWoman = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokutiKyogisyaAll = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokutiDummy1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokutiDummy2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokutiDummy3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmbSyozokuKind = new System.Windows.Forms.ComboBox();
            this.dataGridSyozoku = new System.Windows.Forms.DataGridView();
            this.ClmSyozokuNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuMei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyzokuKana = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuSeishiki = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuRyaku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuKyogisyaMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuKyogisyaWoman = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuKyogisyaAll = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuTeamMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuTeamWoman = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozokuTeamAll = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCal)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridKyogi)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridKojinSyozokuti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSyozoku)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1002, 634);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridCal);
            this.tabPage1.Controls.Add(this.comboBoxCChyohyo);
            this.tabPage1.Controls.Add(this.comboBoxCSexes);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.radioButtonCRoad);
            this.tabPage1.Controls.Add(this.radioButtonCThrow);
            this.tabPage1.Controls.Add(this.radioButtonCJump);
            this.tabPage1.Controls.Add(this.radioButtonCTrack);
            this.tabPage1.Controls.Add(this.radioButtonCAll);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.dateTimePicker);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(994, 605);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ｶﾚﾝﾀﾞｰ別";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridCal
            // 
            this.dataGridCal.AllowUserToAddRows = false;
            this.dataGridCal.AllowUserToDeleteRows = false;
            this.dataGridCal.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.dataGridCal.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridCal.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridCal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridCal.ColumnHeadersHeight = 24;
            this.dataGridCal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridCal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Code,
            this.Kaisi,
            this.Syuryo,
            this.Kyogibasyo,
            this.Kyogimei,
            this.Round,
            this.Kumisuu,
            this.Tyakujun,
            this.Rollcall,
            this.Kyogikekka,
            this.Kumiwake,
            this.groupno_data,
            this.unit,
            this.InGroupID});
            this.dataGridCal.Location = new System.Drawing.Point(8, 41);
            this.dataGridCal.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.dataGridCal.Name = "dataGridCal";
            this.dataGridCal.ReadOnly = true;
            this.dataGridCal.RowHeadersVisible = false;
            this.dataGridCal.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.dataGridCal.RowTemplate.Height = 21;
            this.dataGridCal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridCal.Size = new System.Drawing.Size(977, 529);
            this.dataGridCal.TabIndex = 37;
            this.dataGridCal.TabStop = false;
            // 
            // Code
            // 
            this.Code.HeaderText = "No";
            this.Code.Name = "Code";
            this.Code.ReadOnly = true;
            this.Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Code.Width = 35;
            // 
            // Kaisi
            // 
            this.Kaisi.HeaderText = "開始時間";
            this.Kaisi.Name = "Kaisi";
            this.Kaisi.ReadOnly = true;
            this.Kaisi.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Kaisi.Width = 78;
            // 
            // Syuryo
            // 
            this.Syuryo.HeaderText = "招集時間";
            this.Syuryo.Name = "Syuryo";
            this.Syuryo.ReadOnly = true;
            this.Syuryo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Syuryo.Width = 78;
            // 
            // Kyogibasyo
            // 
            this.Kyogibasyo.HeaderText = "競技場所";
            this.Kyogibasyo.Name = "Kyogibasyo";
            this.Kyogibasyo.ReadOnly = true;
            this.Kyogibasyo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Kyogibasyo.Width = 94;
            // 
            // Kyogimei
            // 
            this.Kyogimei.HeaderText = "競技名";
            this.Kyogimei.Name = "Kyogimei";
            this.Kyogimei.ReadOnly = true;
            this.Kyogimei.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Kyogimei.Width = 250;
            // 
            // Round
            // 
            this.Round.HeaderText = "ﾗｳﾝﾄﾞ";
            this.Round.Name = "Round";
            this.Round.ReadOnly = true;
            this.Round.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Round.Width = 70;
            // 
            // Kumisuu
            // 
            this.Kumisuu.HeaderText = "組";
            this.Kumisuu.Name = "Kumisuu";
            this.Kumisuu.ReadOnly = true;
            this.Kumisuu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Kumisuu.Width = 40;
            // 
            // Tyakujun
            // 
            this.Tyakujun.HeaderText = "着取";
            this.Tyakujun.Name = "Tyakujun";
            this.Tyakujun.ReadOnly = true;
            this.Tyakujun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Tyakujun.Width = 60;
            // 
            // Rollcall
            // 
            this.Rollcall.HeaderText = "ﾛｰﾙｺｰﾙ";
            this.Rollcall.Name = "Rollcall";
            this.Rollcall.ReadOnly = true;
            this.Rollcall.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Rollcall.Width = 68;
            // 
            // Kyogikekka
            // 
            this.Kyogikekka.HeaderText = "競技結果";
            this.Kyogikekka.Name = "Kyogikekka";
            this.Kyogikekka.ReadOnly = true;
            this.Kyogikekka.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Kumiwake
            // 
            this.Kumiwake.HeaderText = "組分";
            this.Kumiwake.Name = "Kumiwake";
            this.Kumiwake.ReadOnly = true;
            this.Kumiwake.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Kumiwake.Width = 94;
            // 
            // groupno_data
            // 
            this.groupno_data.HeaderText = "グループNO";
            this.groupno_data.Name = "groupno_data";
            this.groupno_data.ReadOnly = true;
            this.groupno_data.Visible = false;
            // 
            // unit
            // 
            this.unit.HeaderText = "ユニットデータ";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            this.unit.Visible = false;
            // 
            // InGroupID
            // 
            this.InGroupID.HeaderText = "グループ内No";
            this.InGroupID.Name = "InGroupID";
            this.InGroupID.ReadOnly = true;
            this.InGroupID.Visible = false;
            // 
            // comboBoxCChyohyo
            // 
            this.comboBoxCChyohyo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCChyohyo.FormattingEnabled = true;
            this.comboBoxCChyohyo.Location = new System.Drawing.Point(784, 11);
            this.comboBoxCChyohyo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxCChyohyo.Name = "comboBoxCChyohyo";
            this.comboBoxCChyohyo.Size = new System.Drawing.Size(201, 23);
            this.comboBoxCChyohyo.TabIndex = 35;
            this.comboBoxCChyohyo.TabStop = false;
            this.comboBoxCChyohyo.SelectedIndexChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // comboBoxCSexes
            // 
            this.comboBoxCSexes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCSexes.FormattingEnabled = true;
            this.comboBoxCSexes.Location = new System.Drawing.Point(601, 10);
            this.comboBoxCSexes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxCSexes.Name = "comboBoxCSexes";
            this.comboBoxCSexes.Size = new System.Drawing.Size(74, 23);
            this.comboBoxCSexes.TabIndex = 35;
            this.comboBoxCSexes.TabStop = false;
            this.comboBoxCSexes.SelectedIndexChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(742, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 15);
            this.label2.TabIndex = 34;
            this.label2.Text = "帳票";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(559, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 15);
            this.label1.TabIndex = 34;
            this.label1.Text = "性別";
            // 
            // radioButtonCRoad
            // 
            this.radioButtonCRoad.AutoSize = true;
            this.radioButtonCRoad.Location = new System.Drawing.Point(446, 12);
            this.radioButtonCRoad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonCRoad.Name = "radioButtonCRoad";
            this.radioButtonCRoad.Size = new System.Drawing.Size(85, 19);
            this.radioButtonCRoad.TabIndex = 33;
            this.radioButtonCRoad.TabStop = true;
            this.radioButtonCRoad.Tag = "Roadrace";
            this.radioButtonCRoad.Text = "道路競技";
            this.radioButtonCRoad.UseVisualStyleBackColor = true;
            this.radioButtonCRoad.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // radioButtonCThrow
            // 
            this.radioButtonCThrow.AutoSize = true;
            this.radioButtonCThrow.Location = new System.Drawing.Point(373, 12);
            this.radioButtonCThrow.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonCThrow.Name = "radioButtonCThrow";
            this.radioButtonCThrow.Size = new System.Drawing.Size(63, 19);
            this.radioButtonCThrow.TabIndex = 32;
            this.radioButtonCThrow.Tag = "Throwing";
            this.radioButtonCThrow.Text = "投てき";
            this.radioButtonCThrow.UseVisualStyleBackColor = true;
            this.radioButtonCThrow.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // radioButtonCJump
            // 
            this.radioButtonCJump.AutoSize = true;
            this.radioButtonCJump.Location = new System.Drawing.Point(309, 12);
            this.radioButtonCJump.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonCJump.Name = "radioButtonCJump";
            this.radioButtonCJump.Size = new System.Drawing.Size(55, 19);
            this.radioButtonCJump.TabIndex = 31;
            this.radioButtonCJump.Tag = "Jump";
            this.radioButtonCJump.Text = "跳躍";
            this.radioButtonCJump.UseVisualStyleBackColor = true;
            this.radioButtonCJump.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // radioButtonCTrack
            // 
            this.radioButtonCTrack.AutoSize = true;
            this.radioButtonCTrack.Location = new System.Drawing.Point(244, 12);
            this.radioButtonCTrack.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonCTrack.Name = "radioButtonCTrack";
            this.radioButtonCTrack.Size = new System.Drawing.Size(56, 19);
            this.radioButtonCTrack.TabIndex = 30;
            this.radioButtonCTrack.Tag = "Track";
            this.radioButtonCTrack.Text = "ﾄﾗｯｸ";
            this.radioButtonCTrack.UseVisualStyleBackColor = true;
            this.radioButtonCTrack.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // radioButtonCAll
            // 
            this.radioButtonCAll.AutoSize = true;
            this.radioButtonCAll.Checked = true;
            this.radioButtonCAll.Location = new System.Drawing.Point(187, 12);
            this.radioButtonCAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonCAll.Name = "radioButtonCAll";
            this.radioButtonCAll.Size = new System.Drawing.Size(52, 19);
            this.radioButtonCAll.TabIndex = 29;
            this.radioButtonCAll.TabStop = true;
            this.radioButtonCAll.Tag = "All";
            this.radioButtonCAll.Text = "全て";
            this.radioButtonCAll.UseVisualStyleBackColor = true;
            this.radioButtonCAll.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 13);
            this.label5.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 15);
            this.label5.TabIndex = 28;
            this.label5.Text = "日程";
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "yyyy/MM/dd";
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(49, 10);
            this.dateTimePicker.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(110, 22);
            this.dateTimePicker.TabIndex = 36;
            this.dateTimePicker.TabStop = false;
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.OnChangedDateTime);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBox6);
            this.tabPage2.Controls.Add(this.checkBox5);
            this.tabPage2.Controls.Add(this.checkBox4);
            this.tabPage2.Controls.Add(this.checkBox3);
            this.tabPage2.Controls.Add(this.checkBox2);
            this.tabPage2.Controls.Add(this.checkBox1);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.dataGridKyogi);
            this.tabPage2.Controls.Add(this.comboBoxKChyohyo);
            this.tabPage2.Controls.Add(this.comboBoxKSexes);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.radioButtonKRoad);
            this.tabPage2.Controls.Add(this.radioButtonKThrow);
            this.tabPage2.Controls.Add(this.radioButtonKJump);
            this.tabPage2.Controls.Add(this.radioButtonKTrack);
            this.tabPage2.Controls.Add(this.radioButtonKAll);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(994, 605);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "競技別";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoEllipsis = true;
            this.checkBox6.Location = new System.Drawing.Point(681, 579);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(117, 19);
            this.checkBox6.TabIndex = 49;
            this.checkBox6.TabStop = false;
            this.checkBox6.Text = "-";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoEllipsis = true;
            this.checkBox5.Location = new System.Drawing.Point(558, 579);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(117, 19);
            this.checkBox5.TabIndex = 49;
            this.checkBox5.TabStop = false;
            this.checkBox5.Text = "-";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoEllipsis = true;
            this.checkBox4.Location = new System.Drawing.Point(435, 579);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(117, 19);
            this.checkBox4.TabIndex = 49;
            this.checkBox4.TabStop = false;
            this.checkBox4.Text = "-";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoEllipsis = true;
            this.checkBox3.Location = new System.Drawing.Point(312, 579);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(117, 19);
            this.checkBox3.TabIndex = 49;
            this.checkBox3.TabStop = false;
            this.checkBox3.Text = "-";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoEllipsis = true;
            this.checkBox2.Location = new System.Drawing.Point(189, 579);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(117, 19);
            this.checkBox2.TabIndex = 49;
            this.checkBox2.TabStop = false;
            this.checkBox2.Text = "-";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoEllipsis = true;
            this.checkBox1.Location = new System.Drawing.Point(66, 579);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(117, 19);
            this.checkBox1.TabIndex = 49;
            this.checkBox1.TabStop = false;
            this.checkBox1.Text = "-";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 580);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 15);
            this.label6.TabIndex = 48;
            this.label6.Text = "ラウンド";
            // 
            // dataGridKyogi
            // 
            this.dataGridKyogi.AllowUserToAddRows = false;
            this.dataGridKyogi.AllowUserToDeleteRows = false;
            this.dataGridKyogi.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            this.dataGridKyogi.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridKyogi.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridKyogi.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridKyogi.ColumnHeadersHeight = 24;
            this.dataGridKyogi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridKyogi.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKNo,
            this.colKKyogimei,
            this.colKKyogimeikana,
            this.colKRound1,
            this.colKRound2,
            this.colKRound3,
            this.colKRound4,
            this.colKRound5,
            this.colKRound6,
            this.colKGroupno,
            this.colKUnitData,
            this.colKGroupInNo});
            this.dataGridKyogi.Location = new System.Drawing.Point(8, 41);
            this.dataGridKyogi.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.dataGridKyogi.Name = "dataGridKyogi";
            this.dataGridKyogi.ReadOnly = true;
            this.dataGridKyogi.RowHeadersVisible = false;
            this.dataGridKyogi.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.dataGridKyogi.RowTemplate.Height = 21;
            this.dataGridKyogi.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridKyogi.Size = new System.Drawing.Size(977, 529);
            this.dataGridKyogi.TabIndex = 47;
            this.dataGridKyogi.TabStop = false;
            this.dataGridKyogi.SelectionChanged += new System.EventHandler(this.dataGridKyogi_SelectionChanged);
            // 
            // colKNo
            // 
            this.colKNo.HeaderText = "No";
            this.colKNo.Name = "colKNo";
            this.colKNo.ReadOnly = true;
            this.colKNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKNo.Width = 35;
            // 
            // colKKyogimei
            // 
            this.colKKyogimei.HeaderText = "競技名";
            this.colKKyogimei.Name = "colKKyogimei";
            this.colKKyogimei.ReadOnly = true;
            this.colKKyogimei.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKKyogimei.Width = 225;
            // 
            // colKKyogimeikana
            // 
            this.colKKyogimeikana.HeaderText = "競技名ｶﾅ";
            this.colKKyogimeikana.Name = "colKKyogimeikana";
            this.colKKyogimeikana.ReadOnly = true;
            this.colKKyogimeikana.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKKyogimeikana.Width = 225;
            // 
            // colKRound1
            // 
            this.colKRound1.HeaderText = "設定ﾗｳﾝﾄﾞ";
            this.colKRound1.Name = "colKRound1";
            this.colKRound1.ReadOnly = true;
            this.colKRound1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKRound1.Width = 110;
            // 
            // colKRound2
            // 
            this.colKRound2.HeaderText = " ";
            this.colKRound2.Name = "colKRound2";
            this.colKRound2.ReadOnly = true;
            this.colKRound2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKRound2.Width = 110;
            // 
            // colKRound3
            // 
            this.colKRound3.HeaderText = " ";
            this.colKRound3.Name = "colKRound3";
            this.colKRound3.ReadOnly = true;
            this.colKRound3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKRound3.Width = 110;
            // 
            // colKRound4
            // 
            this.colKRound4.HeaderText = " ";
            this.colKRound4.Name = "colKRound4";
            this.colKRound4.ReadOnly = true;
            this.colKRound4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKRound4.Width = 110;
            // 
            // colKRound5
            // 
            this.colKRound5.HeaderText = " ";
            this.colKRound5.Name = "colKRound5";
            this.colKRound5.ReadOnly = true;
            this.colKRound5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKRound5.Width = 110;
            // 
            // colKRound6
            // 
            this.colKRound6.HeaderText = " ";
            this.colKRound6.Name = "colKRound6";
            this.colKRound6.ReadOnly = true;
            this.colKRound6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKRound6.Width = 110;
            // 
            // colKGroupno
            // 
            this.colKGroupno.HeaderText = "グループNO";
            this.colKGroupno.Name = "colKGroupno";
            this.colKGroupno.ReadOnly = true;
            this.colKGroupno.Visible = false;
            // 
            // colKUnitData
            // 
            this.colKUnitData.HeaderText = "ユニットデータ";
            this.colKUnitData.Name = "colKUnitData";
            this.colKUnitData.ReadOnly = true;
            this.colKUnitData.Visible = false;
            // 
            // colKGroupInNo
            // 
            this.colKGroupInNo.HeaderText = "グループ内No";
            this.colKGroupInNo.Name = "colKGroupInNo";
            this.colKGroupInNo.ReadOnly = true;
            this.colKGroupInNo.Visible = false;
            // 
            // comboBoxKChyohyo
            // 
            this.comboBoxKChyohyo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKChyohyo.FormattingEnabled = true;
            this.comboBoxKChyohyo.Location = new System.Drawing.Point(784, 11);
            this.comboBoxKChyohyo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxKChyohyo.Name = "comboBoxKChyohyo";
            this.comboBoxKChyohyo.Size = new System.Drawing.Size(201, 23);
            this.comboBoxKChyohyo.TabIndex = 45;
            this.comboBoxKChyohyo.TabStop = false;
            // 
            // comboBoxKSexes
            // 
            this.comboBoxKSexes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKSexes.FormattingEnabled = true;
            this.comboBoxKSexes.Location = new System.Drawing.Point(422, 10);
            this.comboBoxKSexes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxKSexes.Name = "comboBoxKSexes";
            this.comboBoxKSexes.Size = new System.Drawing.Size(74, 23);
            this.comboBoxKSexes.TabIndex = 46;
            this.comboBoxKSexes.TabStop = false;
            this.comboBoxKSexes.SelectedIndexChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(742, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 15);
            this.label3.TabIndex = 43;
            this.label3.Text = "帳票";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(380, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 15);
            this.label4.TabIndex = 44;
            this.label4.Text = "性別";
            // 
            // radioButtonKRoad
            // 
            this.radioButtonKRoad.AutoSize = true;
            this.radioButtonKRoad.Location = new System.Drawing.Point(267, 12);
            this.radioButtonKRoad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonKRoad.Name = "radioButtonKRoad";
            this.radioButtonKRoad.Size = new System.Drawing.Size(85, 19);
            this.radioButtonKRoad.TabIndex = 42;
            this.radioButtonKRoad.TabStop = true;
            this.radioButtonKRoad.Tag = "Roadrace";
            this.radioButtonKRoad.Text = "道路競技";
            this.radioButtonKRoad.UseVisualStyleBackColor = true;
            this.radioButtonKRoad.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // radioButtonKThrow
            // 
            this.radioButtonKThrow.AutoSize = true;
            this.radioButtonKThrow.Location = new System.Drawing.Point(194, 12);
            this.radioButtonKThrow.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonKThrow.Name = "radioButtonKThrow";
            this.radioButtonKThrow.Size = new System.Drawing.Size(63, 19);
            this.radioButtonKThrow.TabIndex = 41;
            this.radioButtonKThrow.Tag = "Throwing";
            this.radioButtonKThrow.Text = "投てき";
            this.radioButtonKThrow.UseVisualStyleBackColor = true;
            this.radioButtonKThrow.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // radioButtonKJump
            // 
            this.radioButtonKJump.AutoSize = true;
            this.radioButtonKJump.Location = new System.Drawing.Point(130, 12);
            this.radioButtonKJump.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonKJump.Name = "radioButtonKJump";
            this.radioButtonKJump.Size = new System.Drawing.Size(55, 19);
            this.radioButtonKJump.TabIndex = 40;
            this.radioButtonKJump.Tag = "Jump";
            this.radioButtonKJump.Text = "跳躍";
            this.radioButtonKJump.UseVisualStyleBackColor = true;
            this.radioButtonKJump.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // radioButtonKTrack
            // 
            this.radioButtonKTrack.AutoSize = true;
            this.radioButtonKTrack.Location = new System.Drawing.Point(65, 12);
            this.radioButtonKTrack.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonKTrack.Name = "radioButtonKTrack";
            this.radioButtonKTrack.Size = new System.Drawing.Size(56, 19);
            this.radioButtonKTrack.TabIndex = 39;
            this.radioButtonKTrack.Tag = "Track";
            this.radioButtonKTrack.Text = "ﾄﾗｯｸ";
            this.radioButtonKTrack.UseVisualStyleBackColor = true;
            this.radioButtonKTrack.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // radioButtonKAll
            // 
            this.radioButtonKAll.AutoSize = true;
            this.radioButtonKAll.Checked = true;
            this.radioButtonKAll.Location = new System.Drawing.Point(8, 12);
            this.radioButtonKAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonKAll.Name = "radioButtonKAll";
            this.radioButtonKAll.Size = new System.Drawing.Size(52, 19);
            this.radioButtonKAll.TabIndex = 38;
            this.radioButtonKAll.TabStop = true;
            this.radioButtonKAll.Tag = "All";
            this.radioButtonKAll.Text = "全て";
            this.radioButtonKAll.UseVisualStyleBackColor = true;
            this.radioButtonKAll.CheckedChanged += new System.EventHandler(this.OnChangeFilter);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataGridKojinSyozokuti);
            this.tabPage3.Controls.Add(this.cmbSyozokuKind);
            this.tabPage3.Controls.Add(this.dataGridSyozoku);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(994, 608);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "所属別";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dataGridKojinSyozokuti
            // 
            this.dataGridKojinSyozokuti.AllowUserToAddRows = false;
            this.dataGridKojinSyozokuti.AllowUserToDeleteRows = false;
            this.dataGridKojinSyozokuti.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Gainsboro;
            this.dataGridKojinSyozokuti.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridKojinSyozokuti.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridKojinSyozokuti.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridKojinSyozokuti.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridKojinSyozokuti.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClmSyozokutiNo,
            this.ClmSyozokutiMei,
            this.ClmSyozokutiKana,
            this.ClmSyozokutiKyogisyaMan,
            this.ClmSyozokutiKyogisyaWoman,
            this.ClmSyozokutiKyogisyaAll,
            this.ClmSyozokutiDummy1,
            this.ClmSyozokutiDummy2,
            this.ClmSyozokutiDummy3});
            this.dataGridKojinSyozokuti.Location = new System.Drawing.Point(8, 41);
            this.dataGridKojinSyozokuti.Name = "dataGridKojinSyozokuti";
            this.dataGridKojinSyozokuti.RowHeadersVisible = false;
            this.dataGridKojinSyozokuti.RowTemplate.Height = 21;
            this.dataGridKojinSyozokuti.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridKojinSyozokuti.Size = new System.Drawing.Size(977, 529);
            this.dataGridKojinSyozokuti.TabIndex = 2;
            // 
            // ClmSyozokutiNo
            // 
            this.ClmSyozokutiNo.HeaderText = "所属地\nｺｰﾄﾞ";
            this.ClmSyozokutiNo.Name = "ClmSyozokutiNo";
            this.ClmSyozokutiNo.ReadOnly = true;
            this.ClmSyozokutiNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiNo.Width = 60;
            // 
            // ClmSyozokutiMei
            // 
            this.ClmSyozokutiMei.HeaderText = "所属地名";
            this.ClmSyozokutiMei.Name = "ClmSyozokutiMei";
            this.ClmSyozokutiMei.ReadOnly = true;
            this.ClmSyozokutiMei.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiMei.Width = 270;
            // 
            // ClmSyozokutiKana
            // 
            this.ClmSyozokutiKana.HeaderText = "所属地名カナ";
            this.ClmSyozokutiKana.Name = "ClmSyozokutiKana";
            this.ClmSyozokutiKana.ReadOnly = true;
            this.ClmSyozokutiKana.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiKana.Width = 265;
            // 
            // ClmSyozokutiKyogisyaMan
            // 
            this.ClmSyozokutiKyogisyaMan.HeaderText = "競技者\n男子";
            this.ClmSyozokutiKyogisyaMan.Name = "ClmSyozokutiKyogisyaMan";
            this.ClmSyozokutiKyogisyaMan.ReadOnly = true;
            this.ClmSyozokutiKyogisyaMan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiKyogisyaMan.Width = 60;
            // 
            // ClmSyozokutiKyogisyaWoman
            // 
            this.ClmSyozokutiKyogisyaWoman.HeaderText = "競技者\n女子";
            this.ClmSyozokutiKyogisyaWoman.Name = "ClmSyozokutiKyogisyaWoman";
            this.ClmSyozokutiKyogisyaWoman.ReadOnly = true;
            this.ClmSyozokutiKyogisyaWoman.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiKyogisyaWoman.Width = 60;
            // 
            // ClmSyozokutiKyogisyaAll
            // 
            this.ClmSyozokutiKyogisyaAll.HeaderText = "競技者\n合計";
            this.ClmSyozokutiKyogisyaAll.Name = "ClmSyozokutiKyogisyaAll";
            this.ClmSyozokutiKyogisyaAll.ReadOnly = true;
            this.ClmSyozokutiKyogisyaAll.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiKyogisyaAll.Width = 60;
            // 
            // ClmSyozokutiDummy1
            // 
            this.ClmSyozokutiDummy1.HeaderText = "ﾁｰﾑ\n男子";
            this.ClmSyozokutiDummy1.Name = "ClmSyozokutiDummy1";
            this.ClmSyozokutiDummy1.ReadOnly = true;
            this.ClmSyozokutiDummy1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiDummy1.Width = 60;
            // 
            // ClmSyozokutiDummy2
            // 
            this.ClmSyozokutiDummy2.HeaderText = "ﾁｰﾑ\n女子";
            this.ClmSyozokutiDummy2.Name = "ClmSyozokutiDummy2";
            this.ClmSyozokutiDummy2.ReadOnly = true;
            this.ClmSyozokutiDummy2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiDummy2.Width = 60;
            // 
            // ClmSyozokutiDummy3
            // 
            this.ClmSyozokutiDummy3.HeaderText = "ﾁｰﾑ\n合計";
            this.ClmSyozokutiDummy3.Name = "ClmSyozokutiDummy3";
            this.ClmSyozokutiDummy3.ReadOnly = true;
            this.ClmSyozokutiDummy3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokutiDummy3.Width = 60;
            // 
            // cmbSyozokuKind
            // 
            this.cmbSyozokuKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSyozokuKind.FormattingEnabled = true;
            this.cmbSyozokuKind.Items.AddRange(new object[] {
            "所属",
            "個人所属地"});
            this.cmbSyozokuKind.Location = new System.Drawing.Point(8, 10);
            this.cmbSyozokuKind.Name = "cmbSyozokuKind";
            this.cmbSyozokuKind.Size = new System.Drawing.Size(121, 23);
            this.cmbSyozokuKind.TabIndex = 1;
            this.cmbSyozokuKind.SelectedIndexChanged += new System.EventHandler(this.cmbSyozokuKind_SelectedIndexChanged);
            // 
            // dataGridSyozoku
            // 
            this.dataGridSyozoku.AllowUserToAddRows = false;
            this.dataGridSyozoku.AllowUserToDeleteRows = false;
            this.dataGridSyozoku.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Gainsboro;
            this.dataGridSyozoku.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridSyozoku.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridSyozoku.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridSyozoku.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridSyozoku.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClmSyozokuNo,
            this.ClmSyozokuMei,
            this.ClmSyzokuKana,
            this.ClmSyozokuSeishiki,
            this.ClmSyozokuRyaku,
            this.ClmSyozokuti,
            this.ClmSyozokuKyogisyaMan,
            this.ClmSyozokuKyogisyaWoman,
            this.ClmSyozokuKyogisyaAll,
            this.ClmSyozokuTeamMan,
            this.ClmSyozokuTeamWoman,
            this.ClmSyozokuTeamAll});
            this.dataGridSyozoku.Location = new System.Drawing.Point(8, 41);
            this.dataGridSyozoku.Name = "dataGridSyozoku";
            this.dataGridSyozoku.RowHeadersVisible = false;
            this.dataGridSyozoku.RowTemplate.Height = 21;
            this.dataGridSyozoku.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridSyozoku.Size = new System.Drawing.Size(977, 529);
            this.dataGridSyozoku.TabIndex = 0;
            // 
            // ClmSyozokuNo
            // 
            this.ClmSyozokuNo.HeaderText = "所属ｺｰﾄﾞ";
            this.ClmSyozokuNo.Name = "ClmSyozokuNo";
            this.ClmSyozokuNo.ReadOnly = true;
            this.ClmSyozokuNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuNo.Width = 60;
            // 
            // ClmSyozokuMei
            // 
            this.ClmSyozokuMei.HeaderText = "所属名";
            this.ClmSyozokuMei.Name = "ClmSyozokuMei";
            this.ClmSyozokuMei.ReadOnly = true;
            this.ClmSyozokuMei.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuMei.Width = 155;
            // 
            // ClmSyzokuKana
            // 
            this.ClmSyzokuKana.HeaderText = "所属名カナ";
            this.ClmSyzokuKana.Name = "ClmSyzokuKana";
            this.ClmSyzokuKana.ReadOnly = true;
            this.ClmSyzokuKana.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ClmSyozokuSeishiki
            // 
            this.ClmSyozokuSeishiki.HeaderText = "所属正式名";
            this.ClmSyozokuSeishiki.Name = "ClmSyozokuSeishiki";
            this.ClmSyozokuSeishiki.ReadOnly = true;
            this.ClmSyozokuSeishiki.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ClmSyozokuRyaku
            // 
            this.ClmSyozokuRyaku.HeaderText = "所属名略称";
            this.ClmSyozokuRyaku.Name = "ClmSyozokuRyaku";
            this.ClmSyozokuRyaku.ReadOnly = true;
            this.ClmSyozokuRyaku.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ClmSyozokuti
            // 
            this.ClmSyozokuti.HeaderText = "所属地";
            this.ClmSyozokuti.Name = "ClmSyozokuti";
            this.ClmSyozokuti.ReadOnly = true;
            this.ClmSyozokuti.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuti.Width = 80;
            // 
            // ClmSyozokuKyogisyaMan
            // 
            this.ClmSyozokuKyogisyaMan.HeaderText = "競技者\n男子";
            this.ClmSyozokuKyogisyaMan.Name = "ClmSyozokuKyogisyaMan";
            this.ClmSyozokuKyogisyaMan.ReadOnly = true;
            this.ClmSyozokuKyogisyaMan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuKyogisyaMan.Width = 60;
            // 
            // ClmSyozokuKyogisyaWoman
            // 
            this.ClmSyozokuKyogisyaWoman.HeaderText = "競技者\n女子";
            this.ClmSyozokuKyogisyaWoman.Name = "ClmSyozokuKyogisyaWoman";
            this.ClmSyozokuKyogisyaWoman.ReadOnly = true;
            this.ClmSyozokuKyogisyaWoman.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuKyogisyaWoman.Width = 60;
            // 
            // ClmSyozokuKyogisyaAll
            // 
            this.ClmSyozokuKyogisyaAll.HeaderText = "競技者\n合計";
            this.ClmSyozokuKyogisyaAll.Name = "ClmSyozokuKyogisyaAll";
            this.ClmSyozokuKyogisyaAll.ReadOnly = true;
            this.ClmSyozokuKyogisyaAll.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuKyogisyaAll.Width = 60;
            // 
            // ClmSyozokuTeamMan
            // 
            this.ClmSyozokuTeamMan.HeaderText = "ﾁｰﾑ\n男子";
            this.ClmSyozokuTeamMan.Name = "ClmSyozokuTeamMan";
            this.ClmSyozokuTeamMan.ReadOnly = true;
            this.ClmSyozokuTeamMan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuTeamMan.Width = 60;
            // 
            // ClmSyozokuTeamWoman
            // 
            this.ClmSyozokuTeamWoman.HeaderText = "ﾁｰﾑ\n女子";
            this.ClmSyozokuTeamWoman.Name = "ClmSyozokuTeamWoman";
            this.ClmSyozokuTeamWoman.ReadOnly = true;
            this.ClmSyozokuTeamWoman.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuTeamWoman.Width = 60;
            // 
            // ClmSyozokuTeamAll
            // 
            this.ClmSyozokuTeamAll.HeaderText = "ﾁｰﾑ\n合計";
            this.ClmSyozokuTeamAll.Name = "ClmSyozokuTeamAll";
            this.ClmSyozokuTeamAll.ReadOnly = true;
            this.ClmSyozokuTeamAll.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozokuTeamAll.Width = 60;
            // 
            // MN00600
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.Name = "MN00600";
            this.Size = new System.Drawing.Size(1020, 652);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCal)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridKyogi)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridKojinSyozokuti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSyozoku)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridCal;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomComboBox comboBoxCChyohyo;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomComboBox comboBoxCSexes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonCRoad;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonCThrow;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonCJump;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonCTrack;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonCAll;
        private System.Windows.Forms.Label label5;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomDateTimePicker dateTimePicker;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView dataGridKyogi;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomComboBox comboBoxKChyohyo;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomComboBox comboBoxKSexes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonKRoad;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonKThrow;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonKJump;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonKTrack;
        private MiteVio.DRADEBEX.CoreGadgets.CustomControl.CustomRadioButton radioButtonKAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kaisi;
        private System.Windows.Forms.DataGridViewTextBoxColumn Syuryo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kyogibasyo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kyogimei;
        private System.Windows.Forms.DataGridViewTextBoxColumn Round;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kumisuu;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tyakujun;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rollcall;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kyogikekka;
        private System.Windows.Forms.DataGridViewTextBoxColumn Kumiwake;
        private System.Windows.Forms.DataGridViewTextBoxColumn groupno_data;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn InGroupID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKKyogimei;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKKyogimeikana;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKRound1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKRound2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKRound3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKRound4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKRound5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKRound6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKGroupno;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKUnitData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKGroupInNo;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView dataGridSyozoku;
        private System.Windows.Forms.ComboBox cmbSyozokuKind;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuMei;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyzokuKana;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuSeishiki;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuRyaku;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuti;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuKyogisyaMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuKyogisyaWoman;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuKyogisyaAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuTeamMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuTeamWoman;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokuTeamAll;
        private System.Windows.Forms.DataGridView dataGridKojinSyozokuti;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiMei;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiKana;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiKyogisyaMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiKyogisyaWoman;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiKyogisyaAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiDummy1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiDummy2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozokutiDummy3;
    }
}
