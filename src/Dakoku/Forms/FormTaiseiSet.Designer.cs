namespace jp.dip.pellara.Dakoku.Forms
{
	partial class FormTaiseiSet
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnEnd = new System.Windows.Forms.Button();
			this.btnReg = new System.Windows.Forms.Button();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.btnUpd1 = new System.Windows.Forms.Button();
			this.dgvTimeList1 = new System.Windows.Forms.DataGridView();
			this.KAISHI_TIME10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SYURYO_TIME10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KINMU_NAME0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ROUND_NAME0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KAISHI_TIME0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SYURYO_TIME0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ROUND_KBN0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KINMU_KBN0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.dtpStart1 = new System.Windows.Forms.DateTimePicker();
			this.dtpEnd1 = new System.Windows.Forms.DateTimePicker();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rdoTimeSetOff1 = new System.Windows.Forms.RadioButton();
			this.rdoTimeSetOn1 = new System.Windows.Forms.RadioButton();
			this.cmbShubetu1 = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
			this.btnDel1 = new System.Windows.Forms.Button();
			this.btnAdd1 = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.dgvTimeList2 = new System.Windows.Forms.DataGridView();
			this.KAISHI_TIME11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SYURYO_TIME11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KINMU_NAME1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ROUND_NAME1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KAISHI_TIME1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SYURYO_TIME1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ROUND_KBN1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KINMU_KBN1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnUpd2 = new System.Windows.Forms.Button();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.dtpStart2 = new System.Windows.Forms.DateTimePicker();
			this.dtpEnd2 = new System.Windows.Forms.DateTimePicker();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.rdoTimeSetOff2 = new System.Windows.Forms.RadioButton();
			this.rdoTimeSetOn2 = new System.Windows.Forms.RadioButton();
			this.cmbShubetu2 = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
			this.btnDel2 = new System.Windows.Forms.Button();
			this.btnAdd2 = new System.Windows.Forms.Button();
			this.ucbTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetCombo();
			this.utlTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetLabel();
			this.tabMain.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvTimeList1)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvTimeList2)).BeginInit();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnEnd
			// 
			this.btnEnd.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnEnd.Location = new System.Drawing.Point(442, 480);
			this.btnEnd.Margin = new System.Windows.Forms.Padding(2);
			this.btnEnd.Name = "btnEnd";
			this.btnEnd.Size = new System.Drawing.Size(100, 30);
			this.btnEnd.TabIndex = 15;
			this.btnEnd.Text = "終了";
			this.btnEnd.UseVisualStyleBackColor = true;
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			// 
			// btnReg
			// 
			this.btnReg.Enabled = false;
			this.btnReg.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnReg.Location = new System.Drawing.Point(338, 480);
			this.btnReg.Margin = new System.Windows.Forms.Padding(2);
			this.btnReg.Name = "btnReg";
			this.btnReg.Size = new System.Drawing.Size(100, 30);
			this.btnReg.TabIndex = 14;
			this.btnReg.Text = "登録";
			this.btnReg.UseVisualStyleBackColor = true;
			this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPage1);
			this.tabMain.Controls.Add(this.tabPage2);
			this.tabMain.Enabled = false;
			this.tabMain.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tabMain.Location = new System.Drawing.Point(13, 111);
			this.tabMain.Margin = new System.Windows.Forms.Padding(2);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(530, 365);
			this.tabMain.TabIndex = 2;
			this.tabMain.Tag = "0";
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.btnUpd1);
			this.tabPage1.Controls.Add(this.dgvTimeList1);
			this.tabPage1.Controls.Add(this.groupBox4);
			this.tabPage1.Controls.Add(this.btnDel1);
			this.tabPage1.Controls.Add(this.btnAdd1);
			this.tabPage1.Location = new System.Drawing.Point(4, 29);
			this.tabPage1.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage1.Size = new System.Drawing.Size(522, 332);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "稼働日";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// btnUpd1
			// 
			this.btnUpd1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnUpd1.Location = new System.Drawing.Point(452, 222);
			this.btnUpd1.Margin = new System.Windows.Forms.Padding(2);
			this.btnUpd1.Name = "btnUpd1";
			this.btnUpd1.Size = new System.Drawing.Size(61, 30);
			this.btnUpd1.TabIndex = 12;
			this.btnUpd1.Tag = "1";
			this.btnUpd1.Text = "更新";
			this.btnUpd1.UseVisualStyleBackColor = true;
			// 
			// dgvTimeList1
			// 
			this.dgvTimeList1.AllowUserToAddRows = false;
			this.dgvTimeList1.AllowUserToDeleteRows = false;
			this.dgvTimeList1.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvTimeList1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.dgvTimeList1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTimeList1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KAISHI_TIME10,
            this.SYURYO_TIME10,
            this.KINMU_NAME0,
            this.ROUND_NAME0,
            this.KAISHI_TIME0,
            this.SYURYO_TIME0,
            this.ROUND_KBN0,
            this.KINMU_KBN0});
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvTimeList1.DefaultCellStyle = dataGridViewCellStyle8;
			this.dgvTimeList1.Location = new System.Drawing.Point(10, 188);
			this.dgvTimeList1.Margin = new System.Windows.Forms.Padding(2);
			this.dgvTimeList1.MultiSelect = false;
			this.dgvTimeList1.Name = "dgvTimeList1";
			this.dgvTimeList1.ReadOnly = true;
			this.dgvTimeList1.RowHeadersVisible = false;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dgvTimeList1.RowsDefaultCellStyle = dataGridViewCellStyle9;
			this.dgvTimeList1.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dgvTimeList1.RowTemplate.Height = 27;
			this.dgvTimeList1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvTimeList1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvTimeList1.Size = new System.Drawing.Size(438, 142);
			this.dgvTimeList1.StandardTab = true;
			this.dgvTimeList1.TabIndex = 10;
			this.dgvTimeList1.Tag = "1";
			// 
			// KAISHI_TIME10
			// 
			this.KAISHI_TIME10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.KAISHI_TIME10.DataPropertyName = "KAISHI_TIME1";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.Format = "t";
			dataGridViewCellStyle2.NullValue = null;
			this.KAISHI_TIME10.DefaultCellStyle = dataGridViewCellStyle2;
			this.KAISHI_TIME10.HeaderText = "開始時間";
			this.KAISHI_TIME10.Name = "KAISHI_TIME10";
			this.KAISHI_TIME10.ReadOnly = true;
			// 
			// SYURYO_TIME10
			// 
			this.SYURYO_TIME10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.SYURYO_TIME10.DataPropertyName = "SYURYO_TIME1";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.Format = "t";
			dataGridViewCellStyle3.NullValue = null;
			this.SYURYO_TIME10.DefaultCellStyle = dataGridViewCellStyle3;
			this.SYURYO_TIME10.HeaderText = "終了時間";
			this.SYURYO_TIME10.Name = "SYURYO_TIME10";
			this.SYURYO_TIME10.ReadOnly = true;
			// 
			// KINMU_NAME0
			// 
			this.KINMU_NAME0.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.KINMU_NAME0.DataPropertyName = "KINMU_NAME";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.KINMU_NAME0.DefaultCellStyle = dataGridViewCellStyle4;
			this.KINMU_NAME0.HeaderText = "勤務種別";
			this.KINMU_NAME0.Name = "KINMU_NAME0";
			this.KINMU_NAME0.ReadOnly = true;
			// 
			// ROUND_NAME0
			// 
			this.ROUND_NAME0.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ROUND_NAME0.DataPropertyName = "ROUND_NAME";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.ROUND_NAME0.DefaultCellStyle = dataGridViewCellStyle5;
			this.ROUND_NAME0.HeaderText = "時間丸め";
			this.ROUND_NAME0.Name = "ROUND_NAME0";
			this.ROUND_NAME0.ReadOnly = true;
			// 
			// KAISHI_TIME0
			// 
			this.KAISHI_TIME0.DataPropertyName = "KAISHI_TIME";
			this.KAISHI_TIME0.HeaderText = "KAISHI_TIME";
			this.KAISHI_TIME0.Name = "KAISHI_TIME0";
			this.KAISHI_TIME0.ReadOnly = true;
			this.KAISHI_TIME0.Visible = false;
			// 
			// SYURYO_TIME0
			// 
			this.SYURYO_TIME0.DataPropertyName = "SYURYO_TIME";
			this.SYURYO_TIME0.HeaderText = "SYURYO_TIME";
			this.SYURYO_TIME0.Name = "SYURYO_TIME0";
			this.SYURYO_TIME0.ReadOnly = true;
			this.SYURYO_TIME0.Visible = false;
			// 
			// ROUND_KBN0
			// 
			this.ROUND_KBN0.DataPropertyName = "ROUND_KBN";
			this.ROUND_KBN0.HeaderText = "ROUND_KBN";
			this.ROUND_KBN0.Name = "ROUND_KBN0";
			this.ROUND_KBN0.ReadOnly = true;
			this.ROUND_KBN0.Visible = false;
			// 
			// KINMU_KBN0
			// 
			this.KINMU_KBN0.DataPropertyName = "KINMU_KBN";
			this.KINMU_KBN0.HeaderText = "KINMU_KBN";
			this.KINMU_KBN0.Name = "KINMU_KBN0";
			this.KINMU_KBN0.ReadOnly = true;
			this.KINMU_KBN0.Visible = false;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.dtpStart1);
			this.groupBox4.Controls.Add(this.dtpEnd1);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.label11);
			this.groupBox4.Controls.Add(this.groupBox5);
			this.groupBox4.Controls.Add(this.cmbShubetu1);
			this.groupBox4.Location = new System.Drawing.Point(10, 11);
			this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox4.Size = new System.Drawing.Size(503, 173);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "時間帯設定";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label9.Location = new System.Drawing.Point(9, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(47, 19);
			this.label9.TabIndex = 6;
			this.label9.Text = "時間";
			// 
			// dtpStart1
			// 
			this.dtpStart1.CustomFormat = "HH：mm";
			this.dtpStart1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dtpStart1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStart1.Location = new System.Drawing.Point(81, 18);
			this.dtpStart1.Name = "dtpStart1";
			this.dtpStart1.ShowUpDown = true;
			this.dtpStart1.Size = new System.Drawing.Size(82, 26);
			this.dtpStart1.TabIndex = 4;
			this.dtpStart1.Tag = "1";
			this.dtpStart1.Value = new System.DateTime(2009, 5, 26, 0, 0, 0, 0);
			// 
			// dtpEnd1
			// 
			this.dtpEnd1.CustomFormat = "HH：mm";
			this.dtpEnd1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dtpEnd1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEnd1.Location = new System.Drawing.Point(197, 18);
			this.dtpEnd1.Name = "dtpEnd1";
			this.dtpEnd1.ShowUpDown = true;
			this.dtpEnd1.Size = new System.Drawing.Size(82, 26);
			this.dtpEnd1.TabIndex = 5;
			this.dtpEnd1.Tag = "1";
			this.dtpEnd1.Value = new System.DateTime(2009, 5, 26, 0, 0, 0, 0);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label10.Location = new System.Drawing.Point(163, 22);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(28, 19);
			this.label10.TabIndex = 9;
			this.label10.Text = "～";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label11.Location = new System.Drawing.Point(9, 50);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(47, 19);
			this.label11.TabIndex = 10;
			this.label11.Text = "種別";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.rdoTimeSetOff1);
			this.groupBox5.Controls.Add(this.rdoTimeSetOn1);
			this.groupBox5.Location = new System.Drawing.Point(11, 81);
			this.groupBox5.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox5.Size = new System.Drawing.Size(473, 77);
			this.groupBox5.TabIndex = 7;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "休憩時間内の打刻について";
			// 
			// rdoTimeSetOff1
			// 
			this.rdoTimeSetOff1.AutoSize = true;
			this.rdoTimeSetOff1.Location = new System.Drawing.Point(10, 50);
			this.rdoTimeSetOff1.Margin = new System.Windows.Forms.Padding(2);
			this.rdoTimeSetOff1.Name = "rdoTimeSetOff1";
			this.rdoTimeSetOff1.Size = new System.Drawing.Size(127, 23);
			this.rdoTimeSetOff1.TabIndex = 9;
			this.rdoTimeSetOff1.Tag = "1";
			this.rdoTimeSetOff1.Text = "そのままとする";
			this.rdoTimeSetOff1.UseVisualStyleBackColor = true;
			// 
			// rdoTimeSetOn1
			// 
			this.rdoTimeSetOn1.AutoSize = true;
			this.rdoTimeSetOn1.Checked = true;
			this.rdoTimeSetOn1.Location = new System.Drawing.Point(10, 23);
			this.rdoTimeSetOn1.Margin = new System.Windows.Forms.Padding(2);
			this.rdoTimeSetOn1.Name = "rdoTimeSetOn1";
			this.rdoTimeSetOn1.Size = new System.Drawing.Size(365, 23);
			this.rdoTimeSetOn1.TabIndex = 8;
			this.rdoTimeSetOn1.TabStop = true;
			this.rdoTimeSetOn1.Tag = "1";
			this.rdoTimeSetOn1.Text = "打刻時間を休憩の開始終了時間に合わせる";
			this.rdoTimeSetOn1.UseVisualStyleBackColor = true;
			// 
			// cmbShubetu1
			// 
			this.cmbShubetu1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShubetu1.FormattingEnabled = true;
			this.cmbShubetu1.Location = new System.Drawing.Point(81, 47);
			this.cmbShubetu1.Name = "cmbShubetu1";
			this.cmbShubetu1.Size = new System.Drawing.Size(121, 27);
			this.cmbShubetu1.TabIndex = 6;
			// 
			// btnDel1
			// 
			this.btnDel1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnDel1.Location = new System.Drawing.Point(452, 256);
			this.btnDel1.Margin = new System.Windows.Forms.Padding(2);
			this.btnDel1.Name = "btnDel1";
			this.btnDel1.Size = new System.Drawing.Size(61, 30);
			this.btnDel1.TabIndex = 13;
			this.btnDel1.Tag = "1";
			this.btnDel1.Text = "削除";
			this.btnDel1.UseVisualStyleBackColor = true;
			// 
			// btnAdd1
			// 
			this.btnAdd1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnAdd1.Location = new System.Drawing.Point(452, 188);
			this.btnAdd1.Margin = new System.Windows.Forms.Padding(2);
			this.btnAdd1.Name = "btnAdd1";
			this.btnAdd1.Size = new System.Drawing.Size(61, 30);
			this.btnAdd1.TabIndex = 11;
			this.btnAdd1.Tag = "1";
			this.btnAdd1.Text = "追加";
			this.btnAdd1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.dgvTimeList2);
			this.tabPage2.Controls.Add(this.btnUpd2);
			this.tabPage2.Controls.Add(this.groupBox6);
			this.tabPage2.Controls.Add(this.btnDel2);
			this.tabPage2.Controls.Add(this.btnAdd2);
			this.tabPage2.Location = new System.Drawing.Point(4, 29);
			this.tabPage2.Margin = new System.Windows.Forms.Padding(2);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(2);
			this.tabPage2.Size = new System.Drawing.Size(522, 332);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "休日";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// dgvTimeList2
			// 
			this.dgvTimeList2.AllowUserToAddRows = false;
			this.dgvTimeList2.AllowUserToDeleteRows = false;
			this.dgvTimeList2.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle15.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvTimeList2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
			this.dgvTimeList2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTimeList2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KAISHI_TIME11,
            this.SYURYO_TIME11,
            this.KINMU_NAME1,
            this.ROUND_NAME1,
            this.KAISHI_TIME1,
            this.SYURYO_TIME1,
            this.ROUND_KBN1,
            this.KINMU_KBN1});
			this.dgvTimeList2.Location = new System.Drawing.Point(10, 188);
			this.dgvTimeList2.Margin = new System.Windows.Forms.Padding(2);
			this.dgvTimeList2.MultiSelect = false;
			this.dgvTimeList2.Name = "dgvTimeList2";
			this.dgvTimeList2.RowHeadersVisible = false;
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dgvTimeList2.RowsDefaultCellStyle = dataGridViewCellStyle17;
			this.dgvTimeList2.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dgvTimeList2.RowTemplate.Height = 27;
			this.dgvTimeList2.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvTimeList2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvTimeList2.Size = new System.Drawing.Size(438, 142);
			this.dgvTimeList2.StandardTab = true;
			this.dgvTimeList2.TabIndex = 10;
			this.dgvTimeList2.Tag = "1";
			// 
			// KAISHI_TIME11
			// 
			this.KAISHI_TIME11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.KAISHI_TIME11.DataPropertyName = "KAISHI_TIME1";
			dataGridViewCellStyle10.Format = "t";
			this.KAISHI_TIME11.DefaultCellStyle = dataGridViewCellStyle10;
			this.KAISHI_TIME11.HeaderText = "開始時間";
			this.KAISHI_TIME11.Name = "KAISHI_TIME11";
			this.KAISHI_TIME11.ReadOnly = true;
			// 
			// SYURYO_TIME11
			// 
			this.SYURYO_TIME11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.SYURYO_TIME11.DataPropertyName = "SYURYO_TIME1";
			dataGridViewCellStyle11.Format = "t";
			this.SYURYO_TIME11.DefaultCellStyle = dataGridViewCellStyle11;
			this.SYURYO_TIME11.HeaderText = "終了時間";
			this.SYURYO_TIME11.Name = "SYURYO_TIME11";
			this.SYURYO_TIME11.ReadOnly = true;
			// 
			// KINMU_NAME1
			// 
			this.KINMU_NAME1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.KINMU_NAME1.DataPropertyName = "KINMU_NAME";
			this.KINMU_NAME1.HeaderText = "勤務種別";
			this.KINMU_NAME1.Name = "KINMU_NAME1";
			this.KINMU_NAME1.ReadOnly = true;
			// 
			// ROUND_NAME1
			// 
			this.ROUND_NAME1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ROUND_NAME1.DataPropertyName = "ROUND_NAME";
			this.ROUND_NAME1.HeaderText = "時間丸め";
			this.ROUND_NAME1.Name = "ROUND_NAME1";
			this.ROUND_NAME1.ReadOnly = true;
			// 
			// KAISHI_TIME1
			// 
			this.KAISHI_TIME1.DataPropertyName = "KAISHI_TIME";
			this.KAISHI_TIME1.HeaderText = "KAISHI_TIME";
			this.KAISHI_TIME1.Name = "KAISHI_TIME1";
			this.KAISHI_TIME1.ReadOnly = true;
			this.KAISHI_TIME1.Visible = false;
			// 
			// SYURYO_TIME1
			// 
			this.SYURYO_TIME1.DataPropertyName = "SYURYO_TIME";
			this.SYURYO_TIME1.HeaderText = "SYURYO_TIME";
			this.SYURYO_TIME1.Name = "SYURYO_TIME1";
			this.SYURYO_TIME1.ReadOnly = true;
			this.SYURYO_TIME1.Visible = false;
			// 
			// ROUND_KBN1
			// 
			this.ROUND_KBN1.DataPropertyName = "ROUND_KBN";
			this.ROUND_KBN1.HeaderText = "ROUND_KBN";
			this.ROUND_KBN1.Name = "ROUND_KBN1";
			this.ROUND_KBN1.ReadOnly = true;
			this.ROUND_KBN1.Visible = false;
			// 
			// KINMU_KBN1
			// 
			this.KINMU_KBN1.DataPropertyName = "KINMU_KBN";
			this.KINMU_KBN1.HeaderText = "KINMU_KBN";
			this.KINMU_KBN1.Name = "KINMU_KBN1";
			this.KINMU_KBN1.ReadOnly = true;
			this.KINMU_KBN1.Visible = false;
			// 
			// btnUpd2
			// 
			this.btnUpd2.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnUpd2.Location = new System.Drawing.Point(452, 222);
			this.btnUpd2.Margin = new System.Windows.Forms.Padding(2);
			this.btnUpd2.Name = "btnUpd2";
			this.btnUpd2.Size = new System.Drawing.Size(61, 30);
			this.btnUpd2.TabIndex = 12;
			this.btnUpd2.Tag = "1";
			this.btnUpd2.Text = "更新";
			this.btnUpd2.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label12);
			this.groupBox6.Controls.Add(this.dtpStart2);
			this.groupBox6.Controls.Add(this.dtpEnd2);
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.groupBox7);
			this.groupBox6.Controls.Add(this.cmbShubetu2);
			this.groupBox6.Location = new System.Drawing.Point(10, 11);
			this.groupBox6.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox6.Size = new System.Drawing.Size(503, 173);
			this.groupBox6.TabIndex = 3;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "時間帯設定";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label12.Location = new System.Drawing.Point(9, 22);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(47, 19);
			this.label12.TabIndex = 6;
			this.label12.Text = "時間";
			// 
			// dtpStart2
			// 
			this.dtpStart2.CustomFormat = "HH：mm";
			this.dtpStart2.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dtpStart2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStart2.Location = new System.Drawing.Point(81, 18);
			this.dtpStart2.Name = "dtpStart2";
			this.dtpStart2.ShowUpDown = true;
			this.dtpStart2.Size = new System.Drawing.Size(82, 26);
			this.dtpStart2.TabIndex = 4;
			this.dtpStart2.Tag = "2";
			this.dtpStart2.Value = new System.DateTime(2009, 5, 26, 0, 0, 0, 0);
			// 
			// dtpEnd2
			// 
			this.dtpEnd2.CustomFormat = "HH：mm";
			this.dtpEnd2.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dtpEnd2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEnd2.Location = new System.Drawing.Point(197, 18);
			this.dtpEnd2.Name = "dtpEnd2";
			this.dtpEnd2.ShowUpDown = true;
			this.dtpEnd2.Size = new System.Drawing.Size(82, 26);
			this.dtpEnd2.TabIndex = 5;
			this.dtpEnd2.Tag = "2";
			this.dtpEnd2.Value = new System.DateTime(2009, 5, 26, 0, 0, 0, 0);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label13.Location = new System.Drawing.Point(163, 22);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(28, 19);
			this.label13.TabIndex = 9;
			this.label13.Text = "～";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label14.Location = new System.Drawing.Point(9, 50);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(47, 19);
			this.label14.TabIndex = 10;
			this.label14.Text = "種別";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.rdoTimeSetOff2);
			this.groupBox7.Controls.Add(this.rdoTimeSetOn2);
			this.groupBox7.Location = new System.Drawing.Point(11, 81);
			this.groupBox7.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox7.Size = new System.Drawing.Size(473, 77);
			this.groupBox7.TabIndex = 7;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "休憩時間内の打刻について";
			// 
			// rdoTimeSetOff2
			// 
			this.rdoTimeSetOff2.AutoSize = true;
			this.rdoTimeSetOff2.Location = new System.Drawing.Point(10, 50);
			this.rdoTimeSetOff2.Margin = new System.Windows.Forms.Padding(2);
			this.rdoTimeSetOff2.Name = "rdoTimeSetOff2";
			this.rdoTimeSetOff2.Size = new System.Drawing.Size(127, 23);
			this.rdoTimeSetOff2.TabIndex = 9;
			this.rdoTimeSetOff2.Tag = "2";
			this.rdoTimeSetOff2.Text = "そのままとする";
			this.rdoTimeSetOff2.UseVisualStyleBackColor = true;
			// 
			// rdoTimeSetOn2
			// 
			this.rdoTimeSetOn2.AutoSize = true;
			this.rdoTimeSetOn2.Checked = true;
			this.rdoTimeSetOn2.Location = new System.Drawing.Point(10, 23);
			this.rdoTimeSetOn2.Margin = new System.Windows.Forms.Padding(2);
			this.rdoTimeSetOn2.Name = "rdoTimeSetOn2";
			this.rdoTimeSetOn2.Size = new System.Drawing.Size(365, 23);
			this.rdoTimeSetOn2.TabIndex = 8;
			this.rdoTimeSetOn2.TabStop = true;
			this.rdoTimeSetOn2.Tag = "2";
			this.rdoTimeSetOn2.Text = "打刻時間を休憩の開始終了時間に合わせる";
			this.rdoTimeSetOn2.UseVisualStyleBackColor = true;
			// 
			// cmbShubetu2
			// 
			this.cmbShubetu2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShubetu2.FormattingEnabled = true;
			this.cmbShubetu2.Location = new System.Drawing.Point(81, 47);
			this.cmbShubetu2.Name = "cmbShubetu2";
			this.cmbShubetu2.Size = new System.Drawing.Size(121, 27);
			this.cmbShubetu2.TabIndex = 6;
			this.cmbShubetu2.Tag = "2";
			// 
			// btnDel2
			// 
			this.btnDel2.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnDel2.Location = new System.Drawing.Point(452, 256);
			this.btnDel2.Margin = new System.Windows.Forms.Padding(2);
			this.btnDel2.Name = "btnDel2";
			this.btnDel2.Size = new System.Drawing.Size(61, 30);
			this.btnDel2.TabIndex = 13;
			this.btnDel2.Tag = "2";
			this.btnDel2.Text = "削除";
			this.btnDel2.UseVisualStyleBackColor = true;
			// 
			// btnAdd2
			// 
			this.btnAdd2.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnAdd2.Location = new System.Drawing.Point(452, 188);
			this.btnAdd2.Margin = new System.Windows.Forms.Padding(2);
			this.btnAdd2.Name = "btnAdd2";
			this.btnAdd2.Size = new System.Drawing.Size(61, 30);
			this.btnAdd2.TabIndex = 11;
			this.btnAdd2.Tag = "2";
			this.btnAdd2.Text = "追加";
			this.btnAdd2.UseVisualStyleBackColor = true;
			// 
			// ucbTarget
			// 
			this.ucbTarget.Location = new System.Drawing.Point(13, 68);
			this.ucbTarget.Name = "ucbTarget";
			this.ucbTarget.Size = new System.Drawing.Size(297, 38);
			this.ucbTarget.TabIndex = 1;
			this.ucbTarget.Changed += new jp.dip.pellara.Dakoku.ExControl.UTargetCombo.SelectChangeEventHandler(this.ucbTarget_Changed);
			// 
			// utlTarget
			// 
			this.utlTarget.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.utlTarget.Location = new System.Drawing.Point(12, 8);
			this.utlTarget.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.utlTarget.Name = "utlTarget";
			this.utlTarget.Size = new System.Drawing.Size(530, 55);
			this.utlTarget.TabIndex = 27;
			// 
			// FormTaiseiSet
			// 
			this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
			this.ClientSize = new System.Drawing.Size(553, 517);
			this.Controls.Add(this.utlTarget);
			this.Controls.Add(this.ucbTarget);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.btnReg);
			this.Controls.Add(this.btnEnd);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "FormTaiseiSet";
			this.Text = "勤務時間設定";
			this.Load += new System.EventHandler(this.FormTaiseiSet_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormTaiseiSet_FormClosed);
			this.tabMain.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvTimeList1)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvTimeList2)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btnEnd;
		private System.Windows.Forms.Button btnReg;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DateTimePicker dtpStart1;
		private System.Windows.Forms.DateTimePicker dtpEnd1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton rdoTimeSetOff1;
        private System.Windows.Forms.RadioButton rdoTimeSetOn1;
        private jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo cmbShubetu1;
		private System.Windows.Forms.Button btnDel1;
		private System.Windows.Forms.Button btnAdd1;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.DateTimePicker dtpStart2;
		private System.Windows.Forms.DateTimePicker dtpEnd2;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.RadioButton rdoTimeSetOff2;
        private System.Windows.Forms.RadioButton rdoTimeSetOn2;
        private jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo cmbShubetu2;
		private System.Windows.Forms.Button btnDel2;
		private System.Windows.Forms.Button btnAdd2;
		private System.Windows.Forms.DataGridView dgvTimeList1;
		private System.Windows.Forms.Button btnUpd1;
		private System.Windows.Forms.Button btnUpd2;
		private System.Windows.Forms.DataGridView dgvTimeList2;
		private System.Windows.Forms.DataGridViewTextBoxColumn KAISHI_TIME10;
		private System.Windows.Forms.DataGridViewTextBoxColumn SYURYO_TIME10;
		private System.Windows.Forms.DataGridViewTextBoxColumn KINMU_NAME0;
		private System.Windows.Forms.DataGridViewTextBoxColumn ROUND_NAME0;
		private System.Windows.Forms.DataGridViewTextBoxColumn KAISHI_TIME0;
		private System.Windows.Forms.DataGridViewTextBoxColumn SYURYO_TIME0;
		private System.Windows.Forms.DataGridViewTextBoxColumn ROUND_KBN0;
		private System.Windows.Forms.DataGridViewTextBoxColumn KINMU_KBN0;
		private System.Windows.Forms.DataGridViewTextBoxColumn KAISHI_TIME11;
		private System.Windows.Forms.DataGridViewTextBoxColumn SYURYO_TIME11;
		private System.Windows.Forms.DataGridViewTextBoxColumn KINMU_NAME1;
		private System.Windows.Forms.DataGridViewTextBoxColumn ROUND_NAME1;
		private System.Windows.Forms.DataGridViewTextBoxColumn KAISHI_TIME1;
		private System.Windows.Forms.DataGridViewTextBoxColumn SYURYO_TIME1;
		private System.Windows.Forms.DataGridViewTextBoxColumn ROUND_KBN1;
		private System.Windows.Forms.DataGridViewTextBoxColumn KINMU_KBN1;
		private jp.dip.pellara.Dakoku.ExControl.UTargetCombo ucbTarget;
		private jp.dip.pellara.Dakoku.ExControl.UTargetLabel utlTarget;
	}
}
