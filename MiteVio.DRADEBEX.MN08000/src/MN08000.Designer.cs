namespace MiteVio.DRADEBEX.MN08000
{
    partial class MN08000
    {
        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label lblFieldKaze;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlSyahan = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.cbxKirokuKubun = new System.Windows.Forms.ComboBox();
            this.btnSyahanKirokuClear = new System.Windows.Forms.Button();
            this.btnSyahanKazeClear = new System.Windows.Forms.Button();
            this.lblSyahanKiroku = new System.Windows.Forms.Label();
            this.DgvSyahanKiroku = new System.Windows.Forms.DataGridView();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSyahanKaze = new System.Windows.Forms.Label();
            this.lblSyahanDeviceStatus = new System.Windows.Forms.Label();
            this.tglSyahanConnect = new System.Windows.Forms.CheckBox();
            this.lblSyahanSettingPort = new System.Windows.Forms.Label();
            this.lblSyahanSettingType = new System.Windows.Forms.Label();
            this.lblSyahanPort = new System.Windows.Forms.Label();
            this.lblSyahanType = new System.Windows.Forms.Label();
            this.lblSyahan = new System.Windows.Forms.Label();
            this.txtSyahanKaze = new System.Windows.Forms.TextBox();
            this.pnlTrackKaze = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnTrackKazeClear = new System.Windows.Forms.Button();
            this.txtTrackKazeData = new System.Windows.Forms.TextBox();
            this.lblTrackKazeSettingPort = new System.Windows.Forms.Label();
            this.lblTrackKazeSettingType = new System.Windows.Forms.Label();
            this.lblTrackKazeDeviceStatus = new System.Windows.Forms.Label();
            this.lblTrackKazePort = new System.Windows.Forms.Label();
            this.tglTrackKazeConnect = new System.Windows.Forms.CheckBox();
            this.lblTrackKazeType = new System.Windows.Forms.Label();
            this.lblTrackKaze = new System.Windows.Forms.Label();
            this.pnlTyoyaku = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTyoyakuKirokuCM = new System.Windows.Forms.TextBox();
            this.txtTyoyakuKirokuM = new System.Windows.Forms.TextBox();
            this.btnTyoyakuKirokuClear = new System.Windows.Forms.Button();
            this.lblTyoyakuKiroku = new System.Windows.Forms.Label();
            this.lblTyoyakuDeviceStatus = new System.Windows.Forms.Label();
            this.tgltyoyakuConnect = new System.Windows.Forms.CheckBox();
            this.lblTyoyakuSettingPort = new System.Windows.Forms.Label();
            this.lblTyoyakuSettingType = new System.Windows.Forms.Label();
            this.lblTyoyakuPort = new System.Windows.Forms.Label();
            this.lblTyoyakuType = new System.Windows.Forms.Label();
            this.lblTyoyaku = new System.Windows.Forms.Label();
            this.pnlToteki = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTotekiKirokuCM = new System.Windows.Forms.TextBox();
            this.txtTotekiKirokuM = new System.Windows.Forms.TextBox();
            this.btnTotekiKirokuClear = new System.Windows.Forms.Button();
            this.lblTotekiKiroku = new System.Windows.Forms.Label();
            this.lblTotekiDeviceStatus = new System.Windows.Forms.Label();
            this.tglTotekiConnect = new System.Windows.Forms.CheckBox();
            this.lblTotekiSettingPort = new System.Windows.Forms.Label();
            this.lblTotekiSettingType = new System.Windows.Forms.Label();
            this.lblTotekiPort = new System.Windows.Forms.Label();
            this.lblTotekiType = new System.Windows.Forms.Label();
            this.lblToteki = new System.Windows.Forms.Label();
            lblFieldKaze = new System.Windows.Forms.Label();
            this.pnlFieldKaze = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFieldKazeData = new System.Windows.Forms.TextBox();
            this.btnFieldKazeDataClear = new System.Windows.Forms.Button();
            this.lblFieldKazeData = new System.Windows.Forms.Label();
            this.lblFieldKazeDeviceStatus = new System.Windows.Forms.Label();
            this.tglFieldKazeConnect = new System.Windows.Forms.CheckBox();
            this.lblFieldKazeSettingPort = new System.Windows.Forms.Label();
            this.lblFieldKazeSettingType = new System.Windows.Forms.Label();
            this.lblFieldKazePort = new System.Windows.Forms.Label();
            this.lblFieldKazeType = new System.Windows.Forms.Label();
            this.pnlFalsStart = new System.Windows.Forms.Panel();
            this.lblFalseStartSettingPort = new System.Windows.Forms.Label();
            this.lblFalseStartSettingUse = new System.Windows.Forms.Label();
            this.lblFalseStartDeviceStatus = new System.Windows.Forms.Label();
            this.lblFalseStartPort = new System.Windows.Forms.Label();
            this.tglFalseStartConnect = new System.Windows.Forms.CheckBox();
            this.lblFalseStartUse = new System.Windows.Forms.Label();
            this.lblFalseStart = new System.Windows.Forms.Label();
            this.lblFieldDenko = new System.Windows.Forms.Label();
            this.lblFieldDenkoType = new System.Windows.Forms.Label();
            this.lblFieldDenkoPort = new System.Windows.Forms.Label();
            this.lblFieldDenkoSettingType = new System.Windows.Forms.Label();
            this.lblFieldDenkoSettingPort = new System.Windows.Forms.Label();
            this.tglFieldDenkoConnect = new System.Windows.Forms.CheckBox();
            this.lblFieldDenkoDeviceStatus = new System.Windows.Forms.Label();
            this.btnFieldDenkoF5 = new System.Windows.Forms.Button();
            this.btnFieldDenkoF4 = new System.Windows.Forms.Button();
            this.btnFieldDenkoF3 = new System.Windows.Forms.Button();
            this.btnFieldDenkoF2 = new System.Windows.Forms.Button();
            this.btnFieldDenkoF6 = new System.Windows.Forms.Button();
            this.btnFieldDenkoF1 = new System.Windows.Forms.Button();
            this.DgvFieldDenkoData = new System.Windows.Forms.DataGridView();
            this.ClmSigiJyun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSigiKaisu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmKyogisyaMei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSyozoku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmJyuni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmKiroku = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblFieldDenkoSrv = new System.Windows.Forms.Label();
            this.lblFieldDenkoDisp = new System.Windows.Forms.Label();
            this.lblFieldDenkoWaitTime = new System.Windows.Forms.Label();
            this.lblFieldDenkoSettingSrv = new System.Windows.Forms.Label();
            this.lblFieldDenkoSettingDisp = new System.Windows.Forms.Label();
            this.lblFieldDenkoSettingWaitTime = new System.Windows.Forms.Label();
            this.btnFieldDenkoKirokuClear = new System.Windows.Forms.Button();
            this.lblKyogiMei = new System.Windows.Forms.Label();
            this.txtKyogiMei = new System.Windows.Forms.TextBox();
            this.lblRound = new System.Windows.Forms.Label();
            this.cmbRound = new System.Windows.Forms.ComboBox();
            this.lblKumi = new System.Windows.Forms.Label();
            this.cmbKumi = new System.Windows.Forms.ComboBox();
            this.lblTukaKiroku = new System.Windows.Forms.Label();
            this.txtTukaKiroku = new System.Windows.Forms.TextBox();
            this.pnlFieldDenko = new System.Windows.Forms.Panel();
            this.cmbSyumoku = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlSyahan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSyahanKiroku)).BeginInit();
            this.pnlTrackKaze.SuspendLayout();
            this.pnlTyoyaku.SuspendLayout();
            this.pnlToteki.SuspendLayout();
            this.pnlFieldKaze.SuspendLayout();
            this.pnlFalsStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvFieldDenkoData)).BeginInit();
            this.pnlFieldDenko.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSyahan
            // 
            this.pnlSyahan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSyahan.Controls.Add(this.label8);
            this.pnlSyahan.Controls.Add(this.cbxKirokuKubun);
            this.pnlSyahan.Controls.Add(this.btnSyahanKirokuClear);
            this.pnlSyahan.Controls.Add(this.btnSyahanKazeClear);
            this.pnlSyahan.Controls.Add(this.lblSyahanKiroku);
            this.pnlSyahan.Controls.Add(this.DgvSyahanKiroku);
            this.pnlSyahan.Controls.Add(this.lblSyahanKaze);
            this.pnlSyahan.Controls.Add(this.lblSyahanDeviceStatus);
            this.pnlSyahan.Controls.Add(this.tglSyahanConnect);
            this.pnlSyahan.Controls.Add(this.lblSyahanSettingPort);
            this.pnlSyahan.Controls.Add(this.lblSyahanSettingType);
            this.pnlSyahan.Controls.Add(this.lblSyahanPort);
            this.pnlSyahan.Controls.Add(this.lblSyahanType);
            this.pnlSyahan.Controls.Add(this.lblSyahan);
            this.pnlSyahan.Controls.Add(this.txtSyahanKaze);
            this.pnlSyahan.Location = new System.Drawing.Point(16, 15);
            this.pnlSyahan.Name = "pnlSyahan";
            this.pnlSyahan.Size = new System.Drawing.Size(561, 175);
            this.pnlSyahan.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(264, 63);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(33, 15);
            this.label8.TabIndex = 68;
            this.label8.Text = "m/s";
            // 
            // cbxKirokuKubun
            // 
            this.cbxKirokuKubun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxKirokuKubun.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxKirokuKubun.FormattingEnabled = true;
            this.cbxKirokuKubun.Items.AddRange(new object[] {
            "秒",
            "時分秒"});
            this.cbxKirokuKubun.Location = new System.Drawing.Point(378, 27);
            this.cbxKirokuKubun.Name = "cbxKirokuKubun";
            this.cbxKirokuKubun.Size = new System.Drawing.Size(81, 23);
            this.cbxKirokuKubun.TabIndex = 14;
            // 
            // btnSyahanKirokuClear
            // 
            this.btnSyahanKirokuClear.Location = new System.Drawing.Point(488, 20);
            this.btnSyahanKirokuClear.Name = "btnSyahanKirokuClear";
            this.btnSyahanKirokuClear.Size = new System.Drawing.Size(60, 30);
            this.btnSyahanKirokuClear.TabIndex = 13;
            this.btnSyahanKirokuClear.Text = "クリア";
            this.btnSyahanKirokuClear.UseVisualStyleBackColor = true;
            this.btnSyahanKirokuClear.Click += new System.EventHandler(this.btnSyahanKirokuClear_Click);
            // 
            // btnSyahanKazeClear
            // 
            this.btnSyahanKazeClear.Location = new System.Drawing.Point(203, 84);
            this.btnSyahanKazeClear.Name = "btnSyahanKazeClear";
            this.btnSyahanKazeClear.Size = new System.Drawing.Size(60, 30);
            this.btnSyahanKazeClear.TabIndex = 10;
            this.btnSyahanKazeClear.Text = "クリア";
            this.btnSyahanKazeClear.UseVisualStyleBackColor = true;
            this.btnSyahanKazeClear.Click += new System.EventHandler(this.btnSyahanKazeClear_Click);
            // 
            // lblSyahanKiroku
            // 
            this.lblSyahanKiroku.AutoSize = true;
            this.lblSyahanKiroku.Location = new System.Drawing.Point(294, 34);
            this.lblSyahanKiroku.Name = "lblSyahanKiroku";
            this.lblSyahanKiroku.Size = new System.Drawing.Size(71, 15);
            this.lblSyahanKiroku.TabIndex = 11;
            this.lblSyahanKiroku.Text = "記録データ";
            // 
            // DgvSyahanKiroku
            // 
            this.DgvSyahanKiroku.AllowUserToAddRows = false;
            this.DgvSyahanKiroku.AllowUserToDeleteRows = false;
            this.DgvSyahanKiroku.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.DgvSyahanKiroku.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvSyahanKiroku.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DgvSyahanKiroku.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DgvSyahanKiroku.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvSyahanKiroku.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column10,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3});
            this.DgvSyahanKiroku.Location = new System.Drawing.Point(297, 56);
            this.DgvSyahanKiroku.MultiSelect = false;
            this.DgvSyahanKiroku.Name = "DgvSyahanKiroku";
            this.DgvSyahanKiroku.ReadOnly = true;
            this.DgvSyahanKiroku.RowHeadersVisible = false;
            this.DgvSyahanKiroku.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DgvSyahanKiroku.RowTemplate.Height = 21;
            this.DgvSyahanKiroku.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvSyahanKiroku.Size = new System.Drawing.Size(251, 105);
            this.DgvSyahanKiroku.TabIndex = 12;
            this.DgvSyahanKiroku.TabStop = false;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "ﾚｰﾝ";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 50;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "ﾅﾝﾊﾞｰ";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "記録";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 120;
            // 
            // lblSyahanKaze
            // 
            this.lblSyahanKaze.AutoSize = true;
            this.lblSyahanKaze.Location = new System.Drawing.Point(190, 34);
            this.lblSyahanKaze.Name = "lblSyahanKaze";
            this.lblSyahanKaze.Size = new System.Drawing.Size(71, 15);
            this.lblSyahanKaze.TabIndex = 8;
            this.lblSyahanKaze.Text = "風力データ";
            // 
            // lblSyahanDeviceStatus
            // 
            this.lblSyahanDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.lblSyahanDeviceStatus.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSyahanDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.lblSyahanDeviceStatus.Location = new System.Drawing.Point(102, 115);
            this.lblSyahanDeviceStatus.Name = "lblSyahanDeviceStatus";
            this.lblSyahanDeviceStatus.Size = new System.Drawing.Size(80, 40);
            this.lblSyahanDeviceStatus.TabIndex = 7;
            this.lblSyahanDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tglSyahanConnect
            // 
            this.tglSyahanConnect.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglSyahanConnect.AutoCheck = false;
            this.tglSyahanConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tglSyahanConnect.Location = new System.Drawing.Point(16, 115);
            this.tglSyahanConnect.Name = "tglSyahanConnect";
            this.tglSyahanConnect.Size = new System.Drawing.Size(80, 40);
            this.tglSyahanConnect.TabIndex = 6;
            this.tglSyahanConnect.Tag = "1";
            this.tglSyahanConnect.Text = "接 続";
            this.tglSyahanConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglSyahanConnect.UseVisualStyleBackColor = true;
            this.tglSyahanConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tglSyahanConnect_MouseClick);
            this.tglSyahanConnect.CheckedChanged += new System.EventHandler(this.tglSyahanConnect_CheckedChanged);
            // 
            // lblSyahanSettingPort
            // 
            this.lblSyahanSettingPort.AutoSize = true;
            this.lblSyahanSettingPort.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblSyahanSettingPort.Location = new System.Drawing.Point(58, 56);
            this.lblSyahanSettingPort.Name = "lblSyahanSettingPort";
            this.lblSyahanSettingPort.Size = new System.Drawing.Size(0, 15);
            this.lblSyahanSettingPort.TabIndex = 5;
            this.lblSyahanSettingPort.Tag = "2";
            this.lblSyahanSettingPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSyahanSettingType
            // 
            this.lblSyahanSettingType.AutoSize = true;
            this.lblSyahanSettingType.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblSyahanSettingType.Location = new System.Drawing.Point(58, 34);
            this.lblSyahanSettingType.Name = "lblSyahanSettingType";
            this.lblSyahanSettingType.Size = new System.Drawing.Size(0, 15);
            this.lblSyahanSettingType.TabIndex = 3;
            // 
            // lblSyahanPort
            // 
            this.lblSyahanPort.AutoSize = true;
            this.lblSyahanPort.Location = new System.Drawing.Point(13, 56);
            this.lblSyahanPort.Name = "lblSyahanPort";
            this.lblSyahanPort.Size = new System.Drawing.Size(50, 15);
            this.lblSyahanPort.TabIndex = 4;
            this.lblSyahanPort.Tag = "";
            this.lblSyahanPort.Text = "ポート：";
            // 
            // lblSyahanType
            // 
            this.lblSyahanType.AutoSize = true;
            this.lblSyahanType.Location = new System.Drawing.Point(13, 34);
            this.lblSyahanType.Name = "lblSyahanType";
            this.lblSyahanType.Size = new System.Drawing.Size(50, 15);
            this.lblSyahanType.TabIndex = 2;
            this.lblSyahanType.Text = "機 種：";
            // 
            // lblSyahan
            // 
            this.lblSyahan.AutoSize = true;
            this.lblSyahan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSyahan.Location = new System.Drawing.Point(4, 10);
            this.lblSyahan.Name = "lblSyahan";
            this.lblSyahan.Size = new System.Drawing.Size(123, 16);
            this.lblSyahan.TabIndex = 0;
            this.lblSyahan.Text = "【 写真判定機 】";
            // 
            // txtSyahanKaze
            // 
            this.txtSyahanKaze.Location = new System.Drawing.Point(193, 56);
            this.txtSyahanKaze.Name = "txtSyahanKaze";
            this.txtSyahanKaze.Size = new System.Drawing.Size(70, 22);
            this.txtSyahanKaze.TabIndex = 9;
            // 
            // pnlTrackKaze
            // 
            this.pnlTrackKaze.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTrackKaze.Controls.Add(this.label7);
            this.pnlTrackKaze.Controls.Add(this.btnTrackKazeClear);
            this.pnlTrackKaze.Controls.Add(this.txtTrackKazeData);
            this.pnlTrackKaze.Controls.Add(this.lblTrackKazeSettingPort);
            this.pnlTrackKaze.Controls.Add(this.lblTrackKazeSettingType);
            this.pnlTrackKaze.Controls.Add(this.lblTrackKazeDeviceStatus);
            this.pnlTrackKaze.Controls.Add(this.lblTrackKazePort);
            this.pnlTrackKaze.Controls.Add(this.tglTrackKazeConnect);
            this.pnlTrackKaze.Controls.Add(this.lblTrackKazeType);
            this.pnlTrackKaze.Controls.Add(this.lblTrackKaze);
            this.pnlTrackKaze.Location = new System.Drawing.Point(796, 15);
            this.pnlTrackKaze.Name = "pnlTrackKaze";
            this.pnlTrackKaze.Size = new System.Drawing.Size(204, 175);
            this.pnlTrackKaze.TabIndex = 24;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(97, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 15);
            this.label7.TabIndex = 67;
            this.label7.Text = "m/s";
            // 
            // btnTrackKazeClear
            // 
            this.btnTrackKazeClear.Location = new System.Drawing.Point(130, 79);
            this.btnTrackKazeClear.Name = "btnTrackKazeClear";
            this.btnTrackKazeClear.Size = new System.Drawing.Size(60, 30);
            this.btnTrackKazeClear.TabIndex = 31;
            this.btnTrackKazeClear.Text = "クリア";
            this.btnTrackKazeClear.UseVisualStyleBackColor = true;
            this.btnTrackKazeClear.Click += new System.EventHandler(this.btnTrackKazeClear_Click);
            // 
            // txtTrackKazeData
            // 
            this.txtTrackKazeData.Location = new System.Drawing.Point(15, 84);
            this.txtTrackKazeData.Name = "txtTrackKazeData";
            this.txtTrackKazeData.Size = new System.Drawing.Size(81, 22);
            this.txtTrackKazeData.TabIndex = 30;
            // 
            // lblTrackKazeSettingPort
            // 
            this.lblTrackKazeSettingPort.AutoSize = true;
            this.lblTrackKazeSettingPort.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblTrackKazeSettingPort.Location = new System.Drawing.Point(55, 56);
            this.lblTrackKazeSettingPort.Name = "lblTrackKazeSettingPort";
            this.lblTrackKazeSettingPort.Size = new System.Drawing.Size(0, 15);
            this.lblTrackKazeSettingPort.TabIndex = 29;
            this.lblTrackKazeSettingPort.Tag = "2";
            // 
            // lblTrackKazeSettingType
            // 
            this.lblTrackKazeSettingType.AutoSize = true;
            this.lblTrackKazeSettingType.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblTrackKazeSettingType.Location = new System.Drawing.Point(55, 34);
            this.lblTrackKazeSettingType.Name = "lblTrackKazeSettingType";
            this.lblTrackKazeSettingType.Size = new System.Drawing.Size(0, 15);
            this.lblTrackKazeSettingType.TabIndex = 27;
            // 
            // lblTrackKazeDeviceStatus
            // 
            this.lblTrackKazeDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.lblTrackKazeDeviceStatus.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTrackKazeDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.lblTrackKazeDeviceStatus.Location = new System.Drawing.Point(110, 115);
            this.lblTrackKazeDeviceStatus.Name = "lblTrackKazeDeviceStatus";
            this.lblTrackKazeDeviceStatus.Size = new System.Drawing.Size(80, 40);
            this.lblTrackKazeDeviceStatus.TabIndex = 33;
            this.lblTrackKazeDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTrackKazePort
            // 
            this.lblTrackKazePort.AutoSize = true;
            this.lblTrackKazePort.Location = new System.Drawing.Point(10, 56);
            this.lblTrackKazePort.Name = "lblTrackKazePort";
            this.lblTrackKazePort.Size = new System.Drawing.Size(50, 15);
            this.lblTrackKazePort.TabIndex = 28;
            this.lblTrackKazePort.Tag = "";
            this.lblTrackKazePort.Text = "ポート：";
            // 
            // tglTrackKazeConnect
            // 
            this.tglTrackKazeConnect.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglTrackKazeConnect.AutoCheck = false;
            this.tglTrackKazeConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tglTrackKazeConnect.Location = new System.Drawing.Point(16, 115);
            this.tglTrackKazeConnect.Name = "tglTrackKazeConnect";
            this.tglTrackKazeConnect.Size = new System.Drawing.Size(80, 40);
            this.tglTrackKazeConnect.TabIndex = 32;
            this.tglTrackKazeConnect.Tag = "1";
            this.tglTrackKazeConnect.Text = "接 続";
            this.tglTrackKazeConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglTrackKazeConnect.UseVisualStyleBackColor = true;
            this.tglTrackKazeConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tglTrackKazeConnect_MouseClick);
            this.tglTrackKazeConnect.CheckedChanged += new System.EventHandler(this.tglTrackKazeConnect_CheckedChanged);
            // 
            // lblTrackKazeType
            // 
            this.lblTrackKazeType.AutoSize = true;
            this.lblTrackKazeType.Location = new System.Drawing.Point(10, 34);
            this.lblTrackKazeType.Name = "lblTrackKazeType";
            this.lblTrackKazeType.Size = new System.Drawing.Size(50, 15);
            this.lblTrackKazeType.TabIndex = 26;
            this.lblTrackKazeType.Text = "機 種：";
            // 
            // lblTrackKaze
            // 
            this.lblTrackKaze.AutoSize = true;
            this.lblTrackKaze.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTrackKaze.Location = new System.Drawing.Point(3, 10);
            this.lblTrackKaze.Name = "lblTrackKaze";
            this.lblTrackKaze.Size = new System.Drawing.Size(143, 16);
            this.lblTrackKaze.TabIndex = 25;
            this.lblTrackKaze.Text = "【 ﾄﾗｯｸ風力測定 】";
            // 
            // pnlTyoyaku
            // 
            this.pnlTyoyaku.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTyoyaku.Controls.Add(this.label2);
            this.pnlTyoyaku.Controls.Add(this.label1);
            this.pnlTyoyaku.Controls.Add(this.txtTyoyakuKirokuCM);
            this.pnlTyoyaku.Controls.Add(this.txtTyoyakuKirokuM);
            this.pnlTyoyaku.Controls.Add(this.btnTyoyakuKirokuClear);
            this.pnlTyoyaku.Controls.Add(this.lblTyoyakuKiroku);
            this.pnlTyoyaku.Controls.Add(this.lblTyoyakuDeviceStatus);
            this.pnlTyoyaku.Controls.Add(this.tgltyoyakuConnect);
            this.pnlTyoyaku.Controls.Add(this.lblTyoyakuSettingPort);
            this.pnlTyoyaku.Controls.Add(this.lblTyoyakuSettingType);
            this.pnlTyoyaku.Controls.Add(this.lblTyoyakuPort);
            this.pnlTyoyaku.Controls.Add(this.lblTyoyakuType);
            this.pnlTyoyaku.Controls.Add(this.lblTyoyaku);
            this.pnlTyoyaku.Location = new System.Drawing.Point(16, 205);
            this.pnlTyoyaku.Name = "pnlTyoyaku";
            this.pnlTyoyaku.Size = new System.Drawing.Size(323, 144);
            this.pnlTyoyaku.TabIndex = 34;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(297, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 15);
            this.label2.TabIndex = 47;
            this.label2.Text = "cm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(239, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 15);
            this.label1.TabIndex = 46;
            this.label1.Text = "m";
            // 
            // txtTyoyakuKirokuCM
            // 
            this.txtTyoyakuKirokuCM.Location = new System.Drawing.Point(258, 58);
            this.txtTyoyakuKirokuCM.Name = "txtTyoyakuKirokuCM";
            this.txtTyoyakuKirokuCM.Size = new System.Drawing.Size(40, 22);
            this.txtTyoyakuKirokuCM.TabIndex = 45;
            // 
            // txtTyoyakuKirokuM
            // 
            this.txtTyoyakuKirokuM.Location = new System.Drawing.Point(198, 58);
            this.txtTyoyakuKirokuM.Name = "txtTyoyakuKirokuM";
            this.txtTyoyakuKirokuM.Size = new System.Drawing.Size(40, 22);
            this.txtTyoyakuKirokuM.TabIndex = 43;
            // 
            // btnTyoyakuKirokuClear
            // 
            this.btnTyoyakuKirokuClear.Location = new System.Drawing.Point(240, 85);
            this.btnTyoyakuKirokuClear.Name = "btnTyoyakuKirokuClear";
            this.btnTyoyakuKirokuClear.Size = new System.Drawing.Size(60, 30);
            this.btnTyoyakuKirokuClear.TabIndex = 44;
            this.btnTyoyakuKirokuClear.Text = "クリア";
            this.btnTyoyakuKirokuClear.UseVisualStyleBackColor = true;
            this.btnTyoyakuKirokuClear.Click += new System.EventHandler(this.btnTyoyakuKirokuClear_Click);
            // 
            // lblTyoyakuKiroku
            // 
            this.lblTyoyakuKiroku.AutoSize = true;
            this.lblTyoyakuKiroku.Location = new System.Drawing.Point(195, 39);
            this.lblTyoyakuKiroku.Name = "lblTyoyakuKiroku";
            this.lblTyoyakuKiroku.Size = new System.Drawing.Size(71, 15);
            this.lblTyoyakuKiroku.TabIndex = 42;
            this.lblTyoyakuKiroku.Text = "記録データ";
            // 
            // lblTyoyakuDeviceStatus
            // 
            this.lblTyoyakuDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.lblTyoyakuDeviceStatus.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTyoyakuDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.lblTyoyakuDeviceStatus.Location = new System.Drawing.Point(102, 86);
            this.lblTyoyakuDeviceStatus.Name = "lblTyoyakuDeviceStatus";
            this.lblTyoyakuDeviceStatus.Size = new System.Drawing.Size(80, 40);
            this.lblTyoyakuDeviceStatus.TabIndex = 41;
            this.lblTyoyakuDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tgltyoyakuConnect
            // 
            this.tgltyoyakuConnect.Appearance = System.Windows.Forms.Appearance.Button;
            this.tgltyoyakuConnect.AutoCheck = false;
            this.tgltyoyakuConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tgltyoyakuConnect.Location = new System.Drawing.Point(16, 86);
            this.tgltyoyakuConnect.Name = "tgltyoyakuConnect";
            this.tgltyoyakuConnect.Size = new System.Drawing.Size(80, 40);
            this.tgltyoyakuConnect.TabIndex = 40;
            this.tgltyoyakuConnect.Tag = "1";
            this.tgltyoyakuConnect.Text = "接 続";
            this.tgltyoyakuConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tgltyoyakuConnect.UseVisualStyleBackColor = true;
            this.tgltyoyakuConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tgltyoyakuConnect_MouseClick);
            this.tgltyoyakuConnect.CheckedChanged += new System.EventHandler(this.tgltyoyakuConnect_CheckedChanged);
            // 
            // lblTyoyakuSettingPort
            // 
            this.lblTyoyakuSettingPort.AutoSize = true;
            this.lblTyoyakuSettingPort.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblTyoyakuSettingPort.Location = new System.Drawing.Point(58, 56);
            this.lblTyoyakuSettingPort.Name = "lblTyoyakuSettingPort";
            this.lblTyoyakuSettingPort.Size = new System.Drawing.Size(0, 15);
            this.lblTyoyakuSettingPort.TabIndex = 39;
            this.lblTyoyakuSettingPort.Tag = "2";
            // 
            // lblTyoyakuSettingType
            // 
            this.lblTyoyakuSettingType.AutoSize = true;
            this.lblTyoyakuSettingType.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblTyoyakuSettingType.Location = new System.Drawing.Point(58, 34);
            this.lblTyoyakuSettingType.Name = "lblTyoyakuSettingType";
            this.lblTyoyakuSettingType.Size = new System.Drawing.Size(0, 15);
            this.lblTyoyakuSettingType.TabIndex = 37;
            // 
            // lblTyoyakuPort
            // 
            this.lblTyoyakuPort.AutoSize = true;
            this.lblTyoyakuPort.Location = new System.Drawing.Point(13, 56);
            this.lblTyoyakuPort.Name = "lblTyoyakuPort";
            this.lblTyoyakuPort.Size = new System.Drawing.Size(50, 15);
            this.lblTyoyakuPort.TabIndex = 38;
            this.lblTyoyakuPort.Tag = "";
            this.lblTyoyakuPort.Text = "ポート：";
            // 
            // lblTyoyakuType
            // 
            this.lblTyoyakuType.AutoSize = true;
            this.lblTyoyakuType.Location = new System.Drawing.Point(13, 34);
            this.lblTyoyakuType.Name = "lblTyoyakuType";
            this.lblTyoyakuType.Size = new System.Drawing.Size(50, 15);
            this.lblTyoyakuType.TabIndex = 36;
            this.lblTyoyakuType.Text = "機 種：";
            // 
            // lblTyoyaku
            // 
            this.lblTyoyaku.AutoSize = true;
            this.lblTyoyaku.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTyoyaku.Location = new System.Drawing.Point(4, 10);
            this.lblTyoyaku.Name = "lblTyoyaku";
            this.lblTyoyaku.Size = new System.Drawing.Size(218, 16);
            this.lblTyoyaku.TabIndex = 35;
            this.lblTyoyaku.Text = "【 距離計測機 (長さの跳躍) 】";
            // 
            // pnlToteki
            // 
            this.pnlToteki.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlToteki.Controls.Add(this.label3);
            this.pnlToteki.Controls.Add(this.label4);
            this.pnlToteki.Controls.Add(this.txtTotekiKirokuCM);
            this.pnlToteki.Controls.Add(this.txtTotekiKirokuM);
            this.pnlToteki.Controls.Add(this.btnTotekiKirokuClear);
            this.pnlToteki.Controls.Add(this.lblTotekiKiroku);
            this.pnlToteki.Controls.Add(this.lblTotekiDeviceStatus);
            this.pnlToteki.Controls.Add(this.tglTotekiConnect);
            this.pnlToteki.Controls.Add(this.lblTotekiSettingPort);
            this.pnlToteki.Controls.Add(this.lblTotekiSettingType);
            this.pnlToteki.Controls.Add(this.lblTotekiPort);
            this.pnlToteki.Controls.Add(this.lblTotekiType);
            this.pnlToteki.Controls.Add(this.lblToteki);
            this.pnlToteki.Location = new System.Drawing.Point(347, 205);
            this.pnlToteki.Name = "pnlToteki";
            this.pnlToteki.Size = new System.Drawing.Size(323, 144);
            this.pnlToteki.TabIndex = 45;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(296, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 15);
            this.label3.TabIndex = 49;
            this.label3.Text = "cm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(238, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 15);
            this.label4.TabIndex = 48;
            this.label4.Text = "m";
            // 
            // txtTotekiKirokuCM
            // 
            this.txtTotekiKirokuCM.Location = new System.Drawing.Point(257, 58);
            this.txtTotekiKirokuCM.Name = "txtTotekiKirokuCM";
            this.txtTotekiKirokuCM.Size = new System.Drawing.Size(40, 22);
            this.txtTotekiKirokuCM.TabIndex = 56;
            // 
            // txtTotekiKirokuM
            // 
            this.txtTotekiKirokuM.Location = new System.Drawing.Point(197, 58);
            this.txtTotekiKirokuM.Name = "txtTotekiKirokuM";
            this.txtTotekiKirokuM.Size = new System.Drawing.Size(40, 22);
            this.txtTotekiKirokuM.TabIndex = 54;
            // 
            // btnTotekiKirokuClear
            // 
            this.btnTotekiKirokuClear.Location = new System.Drawing.Point(240, 85);
            this.btnTotekiKirokuClear.Name = "btnTotekiKirokuClear";
            this.btnTotekiKirokuClear.Size = new System.Drawing.Size(60, 30);
            this.btnTotekiKirokuClear.TabIndex = 55;
            this.btnTotekiKirokuClear.Text = "クリア";
            this.btnTotekiKirokuClear.UseVisualStyleBackColor = true;
            this.btnTotekiKirokuClear.Click += new System.EventHandler(this.btnTotekiKirokuClear_Click);
            // 
            // lblTotekiKiroku
            // 
            this.lblTotekiKiroku.AutoSize = true;
            this.lblTotekiKiroku.Location = new System.Drawing.Point(194, 39);
            this.lblTotekiKiroku.Name = "lblTotekiKiroku";
            this.lblTotekiKiroku.Size = new System.Drawing.Size(71, 15);
            this.lblTotekiKiroku.TabIndex = 53;
            this.lblTotekiKiroku.Text = "記録データ";
            // 
            // lblTotekiDeviceStatus
            // 
            this.lblTotekiDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.lblTotekiDeviceStatus.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTotekiDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.lblTotekiDeviceStatus.Location = new System.Drawing.Point(101, 86);
            this.lblTotekiDeviceStatus.Name = "lblTotekiDeviceStatus";
            this.lblTotekiDeviceStatus.Size = new System.Drawing.Size(80, 40);
            this.lblTotekiDeviceStatus.TabIndex = 52;
            this.lblTotekiDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tglTotekiConnect
            // 
            this.tglTotekiConnect.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglTotekiConnect.AutoCheck = false;
            this.tglTotekiConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tglTotekiConnect.Location = new System.Drawing.Point(15, 86);
            this.tglTotekiConnect.Name = "tglTotekiConnect";
            this.tglTotekiConnect.Size = new System.Drawing.Size(80, 40);
            this.tglTotekiConnect.TabIndex = 51;
            this.tglTotekiConnect.Tag = "1";
            this.tglTotekiConnect.Text = "接 続";
            this.tglTotekiConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglTotekiConnect.UseVisualStyleBackColor = true;
            this.tglTotekiConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tglTotekiConnect_MouseClick);
            this.tglTotekiConnect.CheckedChanged += new System.EventHandler(this.tglTotekiConnect_CheckedChanged);
            // 
            // lblTotekiSettingPort
            // 
            this.lblTotekiSettingPort.AutoSize = true;
            this.lblTotekiSettingPort.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblTotekiSettingPort.Location = new System.Drawing.Point(57, 56);
            this.lblTotekiSettingPort.Name = "lblTotekiSettingPort";
            this.lblTotekiSettingPort.Size = new System.Drawing.Size(0, 15);
            this.lblTotekiSettingPort.TabIndex = 50;
            this.lblTotekiSettingPort.Tag = "2";
            // 
            // lblTotekiSettingType
            // 
            this.lblTotekiSettingType.AutoSize = true;
            this.lblTotekiSettingType.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblTotekiSettingType.Location = new System.Drawing.Point(57, 34);
            this.lblTotekiSettingType.Name = "lblTotekiSettingType";
            this.lblTotekiSettingType.Size = new System.Drawing.Size(0, 15);
            this.lblTotekiSettingType.TabIndex = 48;
            // 
            // lblTotekiPort
            // 
            this.lblTotekiPort.AutoSize = true;
            this.lblTotekiPort.Location = new System.Drawing.Point(12, 56);
            this.lblTotekiPort.Name = "lblTotekiPort";
            this.lblTotekiPort.Size = new System.Drawing.Size(50, 15);
            this.lblTotekiPort.TabIndex = 49;
            this.lblTotekiPort.Tag = "";
            this.lblTotekiPort.Text = "ポート：";
            // 
            // lblTotekiType
            // 
            this.lblTotekiType.AutoSize = true;
            this.lblTotekiType.Location = new System.Drawing.Point(12, 34);
            this.lblTotekiType.Name = "lblTotekiType";
            this.lblTotekiType.Size = new System.Drawing.Size(50, 15);
            this.lblTotekiType.TabIndex = 47;
            this.lblTotekiType.Text = "機 種：";
            // 
            // lblToteki
            // 
            this.lblToteki.AutoSize = true;
            this.lblToteki.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblToteki.Location = new System.Drawing.Point(3, 10);
            this.lblToteki.Name = "lblToteki";
            this.lblToteki.Size = new System.Drawing.Size(185, 16);
            this.lblToteki.TabIndex = 46;
            this.lblToteki.Text = "【 距離計測機 (投てき) 】";
            // 
            // lblFieldKaze
            // 
            lblFieldKaze.AutoSize = true;
            lblFieldKaze.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblFieldKaze.Location = new System.Drawing.Point(3, 10);
            lblFieldKaze.Name = "lblFieldKaze";
            lblFieldKaze.Size = new System.Drawing.Size(186, 16);
            lblFieldKaze.TabIndex = 57;
            lblFieldKaze.Text = "【 ﾌｨｰﾙﾄﾞ風向・風速計 】";
            // 
            // pnlFieldKaze
            // 
            this.pnlFieldKaze.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFieldKaze.Controls.Add(this.label6);
            this.pnlFieldKaze.Controls.Add(this.txtFieldKazeData);
            this.pnlFieldKaze.Controls.Add(this.btnFieldKazeDataClear);
            this.pnlFieldKaze.Controls.Add(this.lblFieldKazeData);
            this.pnlFieldKaze.Controls.Add(this.lblFieldKazeDeviceStatus);
            this.pnlFieldKaze.Controls.Add(this.tglFieldKazeConnect);
            this.pnlFieldKaze.Controls.Add(this.lblFieldKazeSettingPort);
            this.pnlFieldKaze.Controls.Add(this.lblFieldKazeSettingType);
            this.pnlFieldKaze.Controls.Add(this.lblFieldKazePort);
            this.pnlFieldKaze.Controls.Add(this.lblFieldKazeType);
            this.pnlFieldKaze.Controls.Add(lblFieldKaze);
            this.pnlFieldKaze.Location = new System.Drawing.Point(677, 205);
            this.pnlFieldKaze.Name = "pnlFieldKaze";
            this.pnlFieldKaze.Size = new System.Drawing.Size(323, 144);
            this.pnlFieldKaze.TabIndex = 56;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(289, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 15);
            this.label6.TabIndex = 57;
            this.label6.Text = "m/s";
            // 
            // txtFieldKazeData
            // 
            this.txtFieldKazeData.Location = new System.Drawing.Point(201, 57);
            this.txtFieldKazeData.Name = "txtFieldKazeData";
            this.txtFieldKazeData.Size = new System.Drawing.Size(88, 22);
            this.txtFieldKazeData.TabIndex = 65;
            // 
            // btnFieldKazeDataClear
            // 
            this.btnFieldKazeDataClear.Location = new System.Drawing.Point(229, 85);
            this.btnFieldKazeDataClear.Name = "btnFieldKazeDataClear";
            this.btnFieldKazeDataClear.Size = new System.Drawing.Size(60, 30);
            this.btnFieldKazeDataClear.TabIndex = 66;
            this.btnFieldKazeDataClear.Text = "クリア";
            this.btnFieldKazeDataClear.UseVisualStyleBackColor = true;
            this.btnFieldKazeDataClear.Click += new System.EventHandler(this.btnFieldKazeDataClear_Click);
            // 
            // lblFieldKazeData
            // 
            this.lblFieldKazeData.AutoSize = true;
            this.lblFieldKazeData.Location = new System.Drawing.Point(198, 39);
            this.lblFieldKazeData.Name = "lblFieldKazeData";
            this.lblFieldKazeData.Size = new System.Drawing.Size(71, 15);
            this.lblFieldKazeData.TabIndex = 64;
            this.lblFieldKazeData.Text = "風力データ";
            // 
            // lblFieldKazeDeviceStatus
            // 
            this.lblFieldKazeDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.lblFieldKazeDeviceStatus.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFieldKazeDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.lblFieldKazeDeviceStatus.Location = new System.Drawing.Point(104, 86);
            this.lblFieldKazeDeviceStatus.Name = "lblFieldKazeDeviceStatus";
            this.lblFieldKazeDeviceStatus.Size = new System.Drawing.Size(80, 40);
            this.lblFieldKazeDeviceStatus.TabIndex = 63;
            this.lblFieldKazeDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tglFieldKazeConnect
            // 
            this.tglFieldKazeConnect.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglFieldKazeConnect.AutoCheck = false;
            this.tglFieldKazeConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tglFieldKazeConnect.Location = new System.Drawing.Point(18, 86);
            this.tglFieldKazeConnect.Name = "tglFieldKazeConnect";
            this.tglFieldKazeConnect.Size = new System.Drawing.Size(80, 40);
            this.tglFieldKazeConnect.TabIndex = 62;
            this.tglFieldKazeConnect.Tag = "1";
            this.tglFieldKazeConnect.Text = "接 続";
            this.tglFieldKazeConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglFieldKazeConnect.UseVisualStyleBackColor = true;
            this.tglFieldKazeConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tglFieldKazeConnect_MouseClick);
            this.tglFieldKazeConnect.CheckedChanged += new System.EventHandler(this.tglFieldKazeConnect_CheckedChanged);
            // 
            // lblFieldKazeSettingPort
            // 
            this.lblFieldKazeSettingPort.AutoSize = true;
            this.lblFieldKazeSettingPort.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFieldKazeSettingPort.Location = new System.Drawing.Point(60, 56);
            this.lblFieldKazeSettingPort.Name = "lblFieldKazeSettingPort";
            this.lblFieldKazeSettingPort.Size = new System.Drawing.Size(0, 15);
            this.lblFieldKazeSettingPort.TabIndex = 61;
            this.lblFieldKazeSettingPort.Tag = "2";
            // 
            // lblFieldKazeSettingType
            // 
            this.lblFieldKazeSettingType.AutoSize = true;
            this.lblFieldKazeSettingType.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFieldKazeSettingType.Location = new System.Drawing.Point(60, 34);
            this.lblFieldKazeSettingType.Name = "lblFieldKazeSettingType";
            this.lblFieldKazeSettingType.Size = new System.Drawing.Size(0, 15);
            this.lblFieldKazeSettingType.TabIndex = 59;
            // 
            // lblFieldKazePort
            // 
            this.lblFieldKazePort.AutoSize = true;
            this.lblFieldKazePort.Location = new System.Drawing.Point(15, 56);
            this.lblFieldKazePort.Name = "lblFieldKazePort";
            this.lblFieldKazePort.Size = new System.Drawing.Size(50, 15);
            this.lblFieldKazePort.TabIndex = 60;
            this.lblFieldKazePort.Tag = "";
            this.lblFieldKazePort.Text = "ポート：";
            // 
            // lblFieldKazeType
            // 
            this.lblFieldKazeType.AutoSize = true;
            this.lblFieldKazeType.Location = new System.Drawing.Point(15, 34);
            this.lblFieldKazeType.Name = "lblFieldKazeType";
            this.lblFieldKazeType.Size = new System.Drawing.Size(50, 15);
            this.lblFieldKazeType.TabIndex = 58;
            this.lblFieldKazeType.Text = "機 種：";
            // 
            // pnlFalsStart
            // 
            this.pnlFalsStart.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFalsStart.Controls.Add(this.lblFalseStartSettingPort);
            this.pnlFalsStart.Controls.Add(this.lblFalseStartSettingUse);
            this.pnlFalsStart.Controls.Add(this.lblFalseStartDeviceStatus);
            this.pnlFalsStart.Controls.Add(this.lblFalseStartPort);
            this.pnlFalsStart.Controls.Add(this.tglFalseStartConnect);
            this.pnlFalsStart.Controls.Add(this.lblFalseStartUse);
            this.pnlFalsStart.Controls.Add(this.lblFalseStart);
            this.pnlFalsStart.Location = new System.Drawing.Point(583, 15);
            this.pnlFalsStart.Name = "pnlFalsStart";
            this.pnlFalsStart.Size = new System.Drawing.Size(207, 175);
            this.pnlFalsStart.TabIndex = 14;
            // 
            // lblFalseStartSettingPort
            // 
            this.lblFalseStartSettingPort.AutoSize = true;
            this.lblFalseStartSettingPort.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFalseStartSettingPort.Location = new System.Drawing.Point(58, 56);
            this.lblFalseStartSettingPort.Name = "lblFalseStartSettingPort";
            this.lblFalseStartSettingPort.Size = new System.Drawing.Size(0, 15);
            this.lblFalseStartSettingPort.TabIndex = 19;
            this.lblFalseStartSettingPort.Tag = "2";
            // 
            // lblFalseStartSettingUse
            // 
            this.lblFalseStartSettingUse.AutoSize = true;
            this.lblFalseStartSettingUse.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFalseStartSettingUse.Location = new System.Drawing.Point(80, 34);
            this.lblFalseStartSettingUse.Name = "lblFalseStartSettingUse";
            this.lblFalseStartSettingUse.Size = new System.Drawing.Size(0, 15);
            this.lblFalseStartSettingUse.TabIndex = 17;
            this.lblFalseStartSettingUse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFalseStartDeviceStatus
            // 
            this.lblFalseStartDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.lblFalseStartDeviceStatus.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFalseStartDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.lblFalseStartDeviceStatus.Location = new System.Drawing.Point(105, 115);
            this.lblFalseStartDeviceStatus.Name = "lblFalseStartDeviceStatus";
            this.lblFalseStartDeviceStatus.Size = new System.Drawing.Size(80, 40);
            this.lblFalseStartDeviceStatus.TabIndex = 23;
            this.lblFalseStartDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFalseStartPort
            // 
            this.lblFalseStartPort.AutoSize = true;
            this.lblFalseStartPort.Location = new System.Drawing.Point(13, 56);
            this.lblFalseStartPort.Name = "lblFalseStartPort";
            this.lblFalseStartPort.Size = new System.Drawing.Size(50, 15);
            this.lblFalseStartPort.TabIndex = 18;
            this.lblFalseStartPort.Tag = "";
            this.lblFalseStartPort.Text = "ポート：";
            // 
            // tglFalseStartConnect
            // 
            this.tglFalseStartConnect.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglFalseStartConnect.AutoCheck = false;
            this.tglFalseStartConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tglFalseStartConnect.Location = new System.Drawing.Point(16, 115);
            this.tglFalseStartConnect.Name = "tglFalseStartConnect";
            this.tglFalseStartConnect.Size = new System.Drawing.Size(80, 40);
            this.tglFalseStartConnect.TabIndex = 22;
            this.tglFalseStartConnect.Tag = "1";
            this.tglFalseStartConnect.Text = "接 続";
            this.tglFalseStartConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglFalseStartConnect.UseVisualStyleBackColor = true;
            this.tglFalseStartConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tglFalseStartConnect_MouseClick);
            this.tglFalseStartConnect.CheckedChanged += new System.EventHandler(this.tglFalseStartConnect_CheckedChanged);
            // 
            // lblFalseStartUse
            // 
            this.lblFalseStartUse.AutoSize = true;
            this.lblFalseStartUse.Location = new System.Drawing.Point(10, 34);
            this.lblFalseStartUse.Name = "lblFalseStartUse";
            this.lblFalseStartUse.Size = new System.Drawing.Size(75, 15);
            this.lblFalseStartUse.TabIndex = 16;
            this.lblFalseStartUse.Text = "使用可否：";
            // 
            // lblFalseStart
            // 
            this.lblFalseStart.AutoSize = true;
            this.lblFalseStart.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFalseStart.Location = new System.Drawing.Point(3, 10);
            this.lblFalseStart.Name = "lblFalseStart";
            this.lblFalseStart.Size = new System.Drawing.Size(161, 16);
            this.lblFalseStart.TabIndex = 15;
            this.lblFalseStart.Text = "【 ﾌﾗｲﾝｸﾞ判定装置 】";
            // 
            // lblFieldDenko
            // 
            this.lblFieldDenko.AutoSize = true;
            this.lblFieldDenko.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFieldDenko.Location = new System.Drawing.Point(4, 9);
            this.lblFieldDenko.Name = "lblFieldDenko";
            this.lblFieldDenko.Size = new System.Drawing.Size(186, 16);
            this.lblFieldDenko.TabIndex = 68;
            this.lblFieldDenko.Text = "【 フィールド電光掲示盤 】";
            // 
            // lblFieldDenkoType
            // 
            this.lblFieldDenkoType.AutoSize = true;
            this.lblFieldDenkoType.Location = new System.Drawing.Point(25, 67);
            this.lblFieldDenkoType.Name = "lblFieldDenkoType";
            this.lblFieldDenkoType.Size = new System.Drawing.Size(50, 15);
            this.lblFieldDenkoType.TabIndex = 69;
            this.lblFieldDenkoType.Text = "機 種：";
            // 
            // lblFieldDenkoPort
            // 
            this.lblFieldDenkoPort.AutoSize = true;
            this.lblFieldDenkoPort.Location = new System.Drawing.Point(25, 90);
            this.lblFieldDenkoPort.Name = "lblFieldDenkoPort";
            this.lblFieldDenkoPort.Size = new System.Drawing.Size(50, 15);
            this.lblFieldDenkoPort.TabIndex = 71;
            this.lblFieldDenkoPort.Tag = "";
            this.lblFieldDenkoPort.Text = "ポート：";
            // 
            // lblFieldDenkoSettingType
            // 
            this.lblFieldDenkoSettingType.AutoSize = true;
            this.lblFieldDenkoSettingType.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFieldDenkoSettingType.Location = new System.Drawing.Point(70, 68);
            this.lblFieldDenkoSettingType.Name = "lblFieldDenkoSettingType";
            this.lblFieldDenkoSettingType.Size = new System.Drawing.Size(0, 15);
            this.lblFieldDenkoSettingType.TabIndex = 70;
            // 
            // lblFieldDenkoSettingPort
            // 
            this.lblFieldDenkoSettingPort.AutoSize = true;
            this.lblFieldDenkoSettingPort.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFieldDenkoSettingPort.Location = new System.Drawing.Point(70, 90);
            this.lblFieldDenkoSettingPort.Name = "lblFieldDenkoSettingPort";
            this.lblFieldDenkoSettingPort.Size = new System.Drawing.Size(0, 15);
            this.lblFieldDenkoSettingPort.TabIndex = 72;
            this.lblFieldDenkoSettingPort.Tag = "2";
            // 
            // tglFieldDenkoConnect
            // 
            this.tglFieldDenkoConnect.Appearance = System.Windows.Forms.Appearance.Button;
            this.tglFieldDenkoConnect.AutoCheck = false;
            this.tglFieldDenkoConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tglFieldDenkoConnect.Location = new System.Drawing.Point(28, 211);
            this.tglFieldDenkoConnect.Name = "tglFieldDenkoConnect";
            this.tglFieldDenkoConnect.Size = new System.Drawing.Size(80, 40);
            this.tglFieldDenkoConnect.TabIndex = 79;
            this.tglFieldDenkoConnect.Tag = "1";
            this.tglFieldDenkoConnect.Text = "接 続";
            this.tglFieldDenkoConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tglFieldDenkoConnect.UseVisualStyleBackColor = true;
            this.tglFieldDenkoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tglFieldDenkoConnect_MouseClick);
            this.tglFieldDenkoConnect.CheckedChanged += new System.EventHandler(this.tglFieldDenkoConnect_CheckedChanged);
            // 
            // lblFieldDenkoDeviceStatus
            // 
            this.lblFieldDenkoDeviceStatus.BackColor = System.Drawing.Color.ForestGreen;
            this.lblFieldDenkoDeviceStatus.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFieldDenkoDeviceStatus.ForeColor = System.Drawing.Color.White;
            this.lblFieldDenkoDeviceStatus.Location = new System.Drawing.Point(114, 211);
            this.lblFieldDenkoDeviceStatus.Name = "lblFieldDenkoDeviceStatus";
            this.lblFieldDenkoDeviceStatus.Size = new System.Drawing.Size(100, 40);
            this.lblFieldDenkoDeviceStatus.TabIndex = 80;
            this.lblFieldDenkoDeviceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnFieldDenkoF5
            // 
            this.btnFieldDenkoF5.Location = new System.Drawing.Point(584, 214);
            this.btnFieldDenkoF5.Name = "btnFieldDenkoF5";
            this.btnFieldDenkoF5.Size = new System.Drawing.Size(80, 35);
            this.btnFieldDenkoF5.TabIndex = 85;
            this.btnFieldDenkoF5.Text = "回転";
            this.btnFieldDenkoF5.UseVisualStyleBackColor = true;
            this.btnFieldDenkoF5.Click += new System.EventHandler(this.btnFieldDenko_Click);
            // 
            // btnFieldDenkoF4
            // 
            this.btnFieldDenkoF4.Location = new System.Drawing.Point(498, 214);
            this.btnFieldDenkoF4.Name = "btnFieldDenkoF4";
            this.btnFieldDenkoF4.Size = new System.Drawing.Size(80, 35);
            this.btnFieldDenkoF4.TabIndex = 84;
            this.btnFieldDenkoF4.Text = "記録";
            this.btnFieldDenkoF4.UseVisualStyleBackColor = true;
            this.btnFieldDenkoF4.Click += new System.EventHandler(this.btnFieldDenko_Click);
            // 
            // btnFieldDenkoF3
            // 
            this.btnFieldDenkoF3.Location = new System.Drawing.Point(412, 214);
            this.btnFieldDenkoF3.Name = "btnFieldDenkoF3";
            this.btnFieldDenkoF3.Size = new System.Drawing.Size(80, 35);
            this.btnFieldDenkoF3.TabIndex = 83;
            this.btnFieldDenkoF3.Text = "無効";
            this.btnFieldDenkoF3.UseVisualStyleBackColor = true;
            this.btnFieldDenkoF3.Click += new System.EventHandler(this.btnFieldDenko_Click);
            // 
            // btnFieldDenkoF2
            // 
            this.btnFieldDenkoF2.Location = new System.Drawing.Point(326, 214);
            this.btnFieldDenkoF2.Name = "btnFieldDenkoF2";
            this.btnFieldDenkoF2.Size = new System.Drawing.Size(80, 35);
            this.btnFieldDenkoF2.TabIndex = 82;
            this.btnFieldDenkoF2.Text = "有効";
            this.btnFieldDenkoF2.UseVisualStyleBackColor = true;
            this.btnFieldDenkoF2.Click += new System.EventHandler(this.btnFieldDenko_Click);
            // 
            // btnFieldDenkoF6
            // 
            this.btnFieldDenkoF6.Location = new System.Drawing.Point(670, 214);
            this.btnFieldDenkoF6.Name = "btnFieldDenkoF6";
            this.btnFieldDenkoF6.Size = new System.Drawing.Size(80, 35);
            this.btnFieldDenkoF6.TabIndex = 86;
            this.btnFieldDenkoF6.Text = "消去";
            this.btnFieldDenkoF6.UseVisualStyleBackColor = true;
            this.btnFieldDenkoF6.Click += new System.EventHandler(this.btnFieldDenko_Click);
            // 
            // btnFieldDenkoF1
            // 
            this.btnFieldDenkoF1.Location = new System.Drawing.Point(240, 214);
            this.btnFieldDenkoF1.Name = "btnFieldDenkoF1";
            this.btnFieldDenkoF1.Size = new System.Drawing.Size(80, 35);
            this.btnFieldDenkoF1.TabIndex = 81;
            this.btnFieldDenkoF1.Text = "紹介";
            this.btnFieldDenkoF1.UseVisualStyleBackColor = true;
            this.btnFieldDenkoF1.Click += new System.EventHandler(this.btnFieldDenko_Click);
            // 
            // DgvFieldDenkoData
            // 
            this.DgvFieldDenkoData.AllowUserToAddRows = false;
            this.DgvFieldDenkoData.AllowUserToDeleteRows = false;
            this.DgvFieldDenkoData.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Gainsboro;
            this.DgvFieldDenkoData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DgvFieldDenkoData.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DgvFieldDenkoData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DgvFieldDenkoData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvFieldDenkoData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClmSigiJyun,
            this.ClmSigiKaisu,
            this.ClmNumber,
            this.ClmKyogisyaMei,
            this.ClmSyozoku,
            this.ClmJyuni,
            this.ClmKiroku});
            this.DgvFieldDenkoData.Location = new System.Drawing.Point(240, 37);
            this.DgvFieldDenkoData.Name = "DgvFieldDenkoData";
            this.DgvFieldDenkoData.RowHeadersVisible = false;
            this.DgvFieldDenkoData.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DgvFieldDenkoData.RowTemplate.Height = 21;
            this.DgvFieldDenkoData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvFieldDenkoData.Size = new System.Drawing.Size(722, 160);
            this.DgvFieldDenkoData.TabIndex = 81;
            this.DgvFieldDenkoData.TabStop = false;
            // 
            // ClmSigiJyun
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ClmSigiJyun.DefaultCellStyle = dataGridViewCellStyle3;
            this.ClmSigiJyun.HeaderText = "試技順";
            this.ClmSigiJyun.Name = "ClmSigiJyun";
            this.ClmSigiJyun.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSigiJyun.Width = 70;
            // 
            // ClmSigiKaisu
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ClmSigiKaisu.DefaultCellStyle = dataGridViewCellStyle4;
            this.ClmSigiKaisu.HeaderText = "試技数";
            this.ClmSigiKaisu.Name = "ClmSigiKaisu";
            this.ClmSigiKaisu.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ClmSigiKaisu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSigiKaisu.Width = 70;
            // 
            // ClmNumber
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ClmNumber.DefaultCellStyle = dataGridViewCellStyle5;
            this.ClmNumber.HeaderText = "ﾅﾝﾊﾞｰ";
            this.ClmNumber.Name = "ClmNumber";
            this.ClmNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmNumber.Width = 80;
            // 
            // ClmKyogisyaMei
            // 
            this.ClmKyogisyaMei.HeaderText = "競技者名";
            this.ClmKyogisyaMei.Name = "ClmKyogisyaMei";
            this.ClmKyogisyaMei.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmKyogisyaMei.Width = 160;
            // 
            // ClmSyozoku
            // 
            this.ClmSyozoku.HeaderText = "所属";
            this.ClmSyozoku.Name = "ClmSyozoku";
            this.ClmSyozoku.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmSyozoku.Width = 150;
            // 
            // ClmJyuni
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ClmJyuni.DefaultCellStyle = dataGridViewCellStyle6;
            this.ClmJyuni.HeaderText = "順位";
            this.ClmJyuni.Name = "ClmJyuni";
            this.ClmJyuni.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClmJyuni.Width = 70;
            // 
            // ClmKiroku
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ClmKiroku.DefaultCellStyle = dataGridViewCellStyle7;
            this.ClmKiroku.HeaderText = "記録";
            this.ClmKiroku.Name = "ClmKiroku";
            this.ClmKiroku.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblFieldDenkoSrv
            // 
            this.lblFieldDenkoSrv.AutoSize = true;
            this.lblFieldDenkoSrv.Location = new System.Drawing.Point(25, 113);
            this.lblFieldDenkoSrv.Name = "lblFieldDenkoSrv";
            this.lblFieldDenkoSrv.Size = new System.Drawing.Size(75, 15);
            this.lblFieldDenkoSrv.TabIndex = 73;
            this.lblFieldDenkoSrv.Text = "制御端末：";
            // 
            // lblFieldDenkoDisp
            // 
            this.lblFieldDenkoDisp.AutoSize = true;
            this.lblFieldDenkoDisp.Location = new System.Drawing.Point(25, 138);
            this.lblFieldDenkoDisp.Name = "lblFieldDenkoDisp";
            this.lblFieldDenkoDisp.Size = new System.Drawing.Size(75, 15);
            this.lblFieldDenkoDisp.TabIndex = 75;
            this.lblFieldDenkoDisp.Text = "表示設定：";
            // 
            // lblFieldDenkoWaitTime
            // 
            this.lblFieldDenkoWaitTime.AutoSize = true;
            this.lblFieldDenkoWaitTime.Location = new System.Drawing.Point(25, 162);
            this.lblFieldDenkoWaitTime.Name = "lblFieldDenkoWaitTime";
            this.lblFieldDenkoWaitTime.Size = new System.Drawing.Size(121, 15);
            this.lblFieldDenkoWaitTime.TabIndex = 77;
            this.lblFieldDenkoWaitTime.Text = "Wait時間（msec）：";
            // 
            // lblFieldDenkoSettingSrv
            // 
            this.lblFieldDenkoSettingSrv.AutoSize = true;
            this.lblFieldDenkoSettingSrv.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFieldDenkoSettingSrv.Location = new System.Drawing.Point(95, 114);
            this.lblFieldDenkoSettingSrv.Name = "lblFieldDenkoSettingSrv";
            this.lblFieldDenkoSettingSrv.Size = new System.Drawing.Size(0, 15);
            this.lblFieldDenkoSettingSrv.TabIndex = 74;
            // 
            // lblFieldDenkoSettingDisp
            // 
            this.lblFieldDenkoSettingDisp.AutoSize = true;
            this.lblFieldDenkoSettingDisp.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFieldDenkoSettingDisp.Location = new System.Drawing.Point(95, 139);
            this.lblFieldDenkoSettingDisp.Name = "lblFieldDenkoSettingDisp";
            this.lblFieldDenkoSettingDisp.Size = new System.Drawing.Size(0, 15);
            this.lblFieldDenkoSettingDisp.TabIndex = 76;
            // 
            // lblFieldDenkoSettingWaitTime
            // 
            this.lblFieldDenkoSettingWaitTime.AutoSize = true;
            this.lblFieldDenkoSettingWaitTime.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold);
            this.lblFieldDenkoSettingWaitTime.Location = new System.Drawing.Point(142, 162);
            this.lblFieldDenkoSettingWaitTime.Name = "lblFieldDenkoSettingWaitTime";
            this.lblFieldDenkoSettingWaitTime.Size = new System.Drawing.Size(0, 15);
            this.lblFieldDenkoSettingWaitTime.TabIndex = 78;
            // 
            // btnFieldDenkoKirokuClear
            // 
            this.btnFieldDenkoKirokuClear.Location = new System.Drawing.Point(902, 203);
            this.btnFieldDenkoKirokuClear.Name = "btnFieldDenkoKirokuClear";
            this.btnFieldDenkoKirokuClear.Size = new System.Drawing.Size(60, 30);
            this.btnFieldDenkoKirokuClear.TabIndex = 89;
            this.btnFieldDenkoKirokuClear.Text = "クリア";
            this.btnFieldDenkoKirokuClear.UseVisualStyleBackColor = true;
            this.btnFieldDenkoKirokuClear.Visible = false;
            this.btnFieldDenkoKirokuClear.Click += new System.EventHandler(this.btnFieldDenkoKirokuClear_Click);
            // 
            // lblKyogiMei
            // 
            this.lblKyogiMei.AutoSize = true;
            this.lblKyogiMei.Location = new System.Drawing.Point(237, 15);
            this.lblKyogiMei.Name = "lblKyogiMei";
            this.lblKyogiMei.Size = new System.Drawing.Size(60, 15);
            this.lblKyogiMei.TabIndex = 90;
            this.lblKyogiMei.Text = "競技名：";
            // 
            // txtKyogiMei
            // 
            this.txtKyogiMei.Location = new System.Drawing.Point(294, 12);
            this.txtKyogiMei.Name = "txtKyogiMei";
            this.txtKyogiMei.Size = new System.Drawing.Size(225, 22);
            this.txtKyogiMei.TabIndex = 91;
            // 
            // lblRound
            // 
            this.lblRound.AutoSize = true;
            this.lblRound.Location = new System.Drawing.Point(525, 15);
            this.lblRound.Name = "lblRound";
            this.lblRound.Size = new System.Drawing.Size(58, 15);
            this.lblRound.TabIndex = 92;
            this.lblRound.Text = "ラウンド：";
            // 
            // cmbRound
            // 
            this.cmbRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRound.FormattingEnabled = true;
            this.cmbRound.Items.AddRange(new object[] {
            "予\u3000選",
            "準決勝",
            "決\u3000勝"});
            this.cmbRound.Location = new System.Drawing.Point(580, 12);
            this.cmbRound.Name = "cmbRound";
            this.cmbRound.Size = new System.Drawing.Size(93, 23);
            this.cmbRound.TabIndex = 93;
            // 
            // lblKumi
            // 
            this.lblKumi.AutoSize = true;
            this.lblKumi.Location = new System.Drawing.Point(679, 15);
            this.lblKumi.Name = "lblKumi";
            this.lblKumi.Size = new System.Drawing.Size(30, 15);
            this.lblKumi.TabIndex = 94;
            this.lblKumi.Text = "組：";
            // 
            // cmbKumi
            // 
            this.cmbKumi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKumi.FormattingEnabled = true;
            this.cmbKumi.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cmbKumi.Location = new System.Drawing.Point(707, 12);
            this.cmbKumi.Name = "cmbKumi";
            this.cmbKumi.Size = new System.Drawing.Size(52, 23);
            this.cmbKumi.TabIndex = 95;
            // 
            // lblTukaKiroku
            // 
            this.lblTukaKiroku.AutoSize = true;
            this.lblTukaKiroku.Location = new System.Drawing.Point(765, 15);
            this.lblTukaKiroku.Name = "lblTukaKiroku";
            this.lblTukaKiroku.Size = new System.Drawing.Size(75, 15);
            this.lblTukaKiroku.TabIndex = 96;
            this.lblTukaKiroku.Text = "通過記録：";
            // 
            // txtTukaKiroku
            // 
            this.txtTukaKiroku.Location = new System.Drawing.Point(838, 12);
            this.txtTukaKiroku.Name = "txtTukaKiroku";
            this.txtTukaKiroku.Size = new System.Drawing.Size(124, 22);
            this.txtTukaKiroku.TabIndex = 97;
            // 
            // pnlFieldDenko
            // 
            this.pnlFieldDenko.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFieldDenko.Controls.Add(this.txtTukaKiroku);
            this.pnlFieldDenko.Controls.Add(this.lblTukaKiroku);
            this.pnlFieldDenko.Controls.Add(this.cmbKumi);
            this.pnlFieldDenko.Controls.Add(this.lblKumi);
            this.pnlFieldDenko.Controls.Add(this.cmbRound);
            this.pnlFieldDenko.Controls.Add(this.lblRound);
            this.pnlFieldDenko.Controls.Add(this.txtKyogiMei);
            this.pnlFieldDenko.Controls.Add(this.lblKyogiMei);
            this.pnlFieldDenko.Controls.Add(this.btnFieldDenkoKirokuClear);
            this.pnlFieldDenko.Controls.Add(this.cmbSyumoku);
            this.pnlFieldDenko.Controls.Add(this.label5);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoSettingWaitTime);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoSettingDisp);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoSettingSrv);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoWaitTime);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoDisp);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoSrv);
            this.pnlFieldDenko.Controls.Add(this.DgvFieldDenkoData);
            this.pnlFieldDenko.Controls.Add(this.btnFieldDenkoF1);
            this.pnlFieldDenko.Controls.Add(this.btnFieldDenkoF6);
            this.pnlFieldDenko.Controls.Add(this.btnFieldDenkoF2);
            this.pnlFieldDenko.Controls.Add(this.btnFieldDenkoF3);
            this.pnlFieldDenko.Controls.Add(this.btnFieldDenkoF4);
            this.pnlFieldDenko.Controls.Add(this.btnFieldDenkoF5);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoDeviceStatus);
            this.pnlFieldDenko.Controls.Add(this.tglFieldDenkoConnect);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoSettingPort);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoSettingType);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoPort);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenkoType);
            this.pnlFieldDenko.Controls.Add(this.lblFieldDenko);
            this.pnlFieldDenko.Location = new System.Drawing.Point(16, 364);
            this.pnlFieldDenko.Name = "pnlFieldDenko";
            this.pnlFieldDenko.Size = new System.Drawing.Size(984, 271);
            this.pnlFieldDenko.TabIndex = 67;
            // 
            // cmbSyumoku
            // 
            this.cmbSyumoku.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSyumoku.FormattingEnabled = true;
            this.cmbSyumoku.Items.AddRange(new object[] {
            "高さの跳躍",
            "長さの跳躍",
            "投てき"});
            this.cmbSyumoku.Location = new System.Drawing.Point(73, 37);
            this.cmbSyumoku.Name = "cmbSyumoku";
            this.cmbSyumoku.Size = new System.Drawing.Size(121, 23);
            this.cmbSyumoku.TabIndex = 88;
            this.cmbSyumoku.SelectedIndexChanged += new System.EventHandler(this.cmbSyumoku_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 15);
            this.label5.TabIndex = 87;
            this.label5.Text = "種 目：";
            // 
            // MN08000
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlFalsStart);
            this.Controls.Add(this.pnlFieldDenko);
            this.Controls.Add(this.pnlFieldKaze);
            this.Controls.Add(this.pnlToteki);
            this.Controls.Add(this.pnlTyoyaku);
            this.Controls.Add(this.pnlTrackKaze);
            this.Controls.Add(this.pnlSyahan);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.Name = "MN08000";
            this.Size = new System.Drawing.Size(1020, 652);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MN08000_KeyDown);
            this.pnlSyahan.ResumeLayout(false);
            this.pnlSyahan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvSyahanKiroku)).EndInit();
            this.pnlTrackKaze.ResumeLayout(false);
            this.pnlTrackKaze.PerformLayout();
            this.pnlTyoyaku.ResumeLayout(false);
            this.pnlTyoyaku.PerformLayout();
            this.pnlToteki.ResumeLayout(false);
            this.pnlToteki.PerformLayout();
            this.pnlFieldKaze.ResumeLayout(false);
            this.pnlFieldKaze.PerformLayout();
            this.pnlFalsStart.ResumeLayout(false);
            this.pnlFalsStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvFieldDenkoData)).EndInit();
            this.pnlFieldDenko.ResumeLayout(false);
            this.pnlFieldDenko.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
