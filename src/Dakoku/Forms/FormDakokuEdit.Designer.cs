using jp.dip.pellara.Dakoku.ExControl;

namespace jp.dip.pellara.Dakoku.Forms
{
    partial class FormDakokuEdit
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 終了ボタン
        /// </summary>
        private System.Windows.Forms.Button btnEnd;

        /// <summary>
        /// 打刻リストグリッド
        /// </summary>
        private System.Windows.Forms.DataGridView dgvDakokuList;

        /// <summary>
        /// 始業時間タイトル
        /// </summary>
        private System.Windows.Forms.Label lblTimeS;

        /// <summary>
        /// 終業時間タイトル
        /// </summary>
        private System.Windows.Forms.Label lblTimeE;

        /// <summary>
        /// 時間表示欄用スクロールバー
        /// </summary>
        private System.Windows.Forms.VScrollBar vScrollBar;
        /// <summary>
        /// 登録ボタン
        /// </summary>
        private System.Windows.Forms.Button btnSave;

        /// <summary>
        /// 手動打刻ボタン
        /// </summary>
        private System.Windows.Forms.Button btnShudouDakoku;

        /// <summary>
        /// 開始日付
        /// </summary>
        private CalendarColumn STRAT_DATE;

        /// <summary>
        /// 開始時間
        /// </summary>
        private CalendarColumn STRAT_TIME;

        /// <summary>
        /// 終了ボタン列
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn btnShuryo;

        /// <summary>
        /// 削除ボタン列
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn btnKaishiDel;

        /// <summary>
        /// 終了日付
        /// </summary>
        private CalendarColumn END_DATE;

        /// <summary>
        /// 終了時間
        /// </summary>
        private CalendarColumn END_TIME;

        /// <summary>
        /// 開始ボタン列
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn btnKaishi;

        /// <summary>
        /// 終了取消ボタン列
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn btnShuryoDel;
        /// <summary>
        /// 変更フラグ始業
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn UPD_FG_S;
        /// <summary>
        /// 変更フラグ終業
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn UPD_FG_E;

#region "Windows フォーム デザイナで生成されたコード"

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnEnd = new System.Windows.Forms.Button();
            this.dgvDakokuList = new System.Windows.Forms.DataGridView();
            this.STRAT_DATE = new jp.dip.pellara.Dakoku.ExControl.CalendarColumn();
            this.STRAT_TIME = new jp.dip.pellara.Dakoku.ExControl.CalendarColumn();
            this.btnShuryo = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnKaishiDel = new System.Windows.Forms.DataGridViewButtonColumn();
            this.END_DATE = new jp.dip.pellara.Dakoku.ExControl.CalendarColumn();
            this.END_TIME = new jp.dip.pellara.Dakoku.ExControl.CalendarColumn();
            this.btnKaishi = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnShuryoDel = new System.Windows.Forms.DataGridViewButtonColumn();
            this.UPD_FG_S = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UPD_FG_E = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTimeS = new System.Windows.Forms.Label();
            this.lblTimeE = new System.Windows.Forms.Label();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnShudouDakoku = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDakokuList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEnd
            // 
            this.btnEnd.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.Location = new System.Drawing.Point(534, 553);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(75, 30);
            this.btnEnd.TabIndex = 4;
            this.btnEnd.Text = "終了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // dgvDakokuList
            // 
            this.dgvDakokuList.AllowUserToAddRows = false;
            this.dgvDakokuList.AllowUserToDeleteRows = false;
            this.dgvDakokuList.AllowUserToResizeColumns = false;
            this.dgvDakokuList.AllowUserToResizeRows = false;
            this.dgvDakokuList.BackgroundColor = System.Drawing.Color.White;
            this.dgvDakokuList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvDakokuList.ColumnHeadersHeight = 30;
            this.dgvDakokuList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDakokuList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.STRAT_DATE,
            this.STRAT_TIME,
            this.btnShuryo,
            this.btnKaishiDel,
            this.END_DATE,
            this.END_TIME,
            this.btnKaishi,
            this.btnShuryoDel,
            this.UPD_FG_S,
            this.UPD_FG_E});
            this.dgvDakokuList.Location = new System.Drawing.Point(10, 28);
            this.dgvDakokuList.MultiSelect = false;
            this.dgvDakokuList.Name = "dgvDakokuList";
            this.dgvDakokuList.RowHeadersVisible = false;
            this.dgvDakokuList.RowTemplate.Height = 30;
            this.dgvDakokuList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDakokuList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDakokuList.Size = new System.Drawing.Size(599, 505);
            this.dgvDakokuList.StandardTab = true;
            this.dgvDakokuList.TabIndex = 1;
            this.dgvDakokuList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDakokuList_CellValueChanged);
            this.dgvDakokuList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvDakokuList_CellBeginEdit);
            this.dgvDakokuList.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvDakokuList_CellPainting);
            this.dgvDakokuList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDakokuList_CellContentClick);
            // 
            // STRAT_DATE
            // 
            this.STRAT_DATE.DataPropertyName = "STRAT_DATE";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.Format = "d";
            this.STRAT_DATE.DefaultCellStyle = dataGridViewCellStyle1;
            this.STRAT_DATE.HeaderText = "STRAT_DATE";
            this.STRAT_DATE.Name = "STRAT_DATE";
            this.STRAT_DATE.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.STRAT_DATE.Width = 130;
            // 
            // STRAT_TIME
            // 
            this.STRAT_TIME.DataPropertyName = "STRAT_TIME";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.Format = "T";
            this.STRAT_TIME.DefaultCellStyle = dataGridViewCellStyle2;
            this.STRAT_TIME.HeaderText = "STRAT_TIME";
            this.STRAT_TIME.Name = "STRAT_TIME";
            this.STRAT_TIME.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // btnShuryo
            // 
            this.btnShuryo.DataPropertyName = "STRAT_BTN1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShuryo.DefaultCellStyle = dataGridViewCellStyle3;
            this.btnShuryo.HeaderText = "";
            this.btnShuryo.Name = "btnShuryo";
            this.btnShuryo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnShuryo.Text = "";
            this.btnShuryo.Width = 30;
            // 
            // btnKaishiDel
            // 
            this.btnKaishiDel.DataPropertyName = "STRAT_BTN2";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnKaishiDel.DefaultCellStyle = dataGridViewCellStyle4;
            this.btnKaishiDel.HeaderText = "";
            this.btnKaishiDel.Name = "btnKaishiDel";
            this.btnKaishiDel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnKaishiDel.Text = "";
            this.btnKaishiDel.Width = 30;
            // 
            // END_DATE
            // 
            this.END_DATE.DataPropertyName = "END_DATE";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.Format = "d";
            this.END_DATE.DefaultCellStyle = dataGridViewCellStyle5;
            this.END_DATE.HeaderText = "END_DATE";
            this.END_DATE.Name = "END_DATE";
            this.END_DATE.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.END_DATE.Width = 130;
            // 
            // END_TIME
            // 
            this.END_TIME.DataPropertyName = "END_TIME";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.Format = "T";
            this.END_TIME.DefaultCellStyle = dataGridViewCellStyle6;
            this.END_TIME.HeaderText = "END_TIME";
            this.END_TIME.Name = "END_TIME";
            this.END_TIME.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // btnKaishi
            // 
            this.btnKaishi.DataPropertyName = "END_BTN1";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnKaishi.DefaultCellStyle = dataGridViewCellStyle7;
            this.btnKaishi.HeaderText = "";
            this.btnKaishi.Name = "btnKaishi";
            this.btnKaishi.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnKaishi.Text = "";
            this.btnKaishi.Width = 30;
            // 
            // btnShuryoDel
            // 
            this.btnShuryoDel.DataPropertyName = "END_BTN2";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShuryoDel.DefaultCellStyle = dataGridViewCellStyle8;
            this.btnShuryoDel.HeaderText = "";
            this.btnShuryoDel.Name = "btnShuryoDel";
            this.btnShuryoDel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.btnShuryoDel.Text = "";
            this.btnShuryoDel.Width = 30;
            // 
            // UPD_FG_S
            // 
            this.UPD_FG_S.DataPropertyName = "UPD_FG_S";
            this.UPD_FG_S.HeaderText = "UPD_FG_S";
            this.UPD_FG_S.Name = "UPD_FG_S";
            this.UPD_FG_S.Visible = false;
            // 
            // UPD_FG_E
            // 
            this.UPD_FG_E.DataPropertyName = "UPD_FG_E";
            this.UPD_FG_E.HeaderText = "UPD_FG_E";
            this.UPD_FG_E.Name = "UPD_FG_E";
            this.UPD_FG_E.Visible = false;
            // 
            // lblTimeS
            // 
            this.lblTimeS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTimeS.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTimeS.Location = new System.Drawing.Point(10, 28);
            this.lblTimeS.Name = "lblTimeS";
            this.lblTimeS.Size = new System.Drawing.Size(291, 30);
            this.lblTimeS.TabIndex = 12;
            this.lblTimeS.Text = "開始時間";
            this.lblTimeS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTimeE
            // 
            this.lblTimeE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTimeE.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTimeE.Location = new System.Drawing.Point(300, 28);
            this.lblTimeE.Name = "lblTimeE";
            this.lblTimeE.Size = new System.Drawing.Size(291, 30);
            this.lblTimeE.TabIndex = 13;
            this.lblTimeE.Text = "終了時間";
            this.lblTimeE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vScrollBar
            // 
            this.vScrollBar.Enabled = false;
            this.vScrollBar.LargeChange = 1;
            this.vScrollBar.Location = new System.Drawing.Point(590, 28);
            this.vScrollBar.Minimum = 100;
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(19, 504);
            this.vScrollBar.TabIndex = 14;
            this.vScrollBar.Value = 100;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSave.Location = new System.Drawing.Point(453, 553);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "登録";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnShudouDakoku
            // 
            this.btnShudouDakoku.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShudouDakoku.Location = new System.Drawing.Point(10, 553);
            this.btnShudouDakoku.Name = "btnShudouDakoku";
            this.btnShudouDakoku.Size = new System.Drawing.Size(150, 30);
            this.btnShudouDakoku.TabIndex = 2;
            this.btnShudouDakoku.Text = "手動打刻";
            this.btnShudouDakoku.UseVisualStyleBackColor = true;
            this.btnShudouDakoku.Click += new System.EventHandler(this.btnShudouDakoku_Click);
            // 
            // FormDakokuEdit
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 595);
            this.Controls.Add(this.btnShudouDakoku);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.lblTimeE);
            this.Controls.Add(this.lblTimeS);
            this.Controls.Add(this.dgvDakokuList);
            this.Controls.Add(this.btnEnd);
            this.Name = "FormDakokuEdit";
            this.Text = "FormDakokuEdit";
            this.Load += new System.EventHandler(this.FormDakokuEdit_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDakokuEdit_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDakokuList)).EndInit();
            this.ResumeLayout(false);

        }

#endregion
    }
}
