namespace jp.dip.pellara.Dakoku.Forms
{
    partial class FormSyukeiSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbMarume2 = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
            this.cmbMarume1 = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbUnit2 = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
            this.cmbUnit1 = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
            this.numUD2 = new System.Windows.Forms.NumericUpDown();
            this.numUD1 = new System.Windows.Forms.NumericUpDown();
            this.lblEdTime = new System.Windows.Forms.Label();
            this.lblStTime = new System.Windows.Forms.Label();
            this.chkDetail = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.utcTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetCombo();
            this.utlTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetLabel();
            this.chkKyukei = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbMarume2);
            this.groupBox1.Controls.Add(this.cmbMarume1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbUnit2);
            this.groupBox1.Controls.Add(this.cmbUnit1);
            this.groupBox1.Controls.Add(this.numUD2);
            this.groupBox1.Controls.Add(this.numUD1);
            this.groupBox1.Controls.Add(this.lblEdTime);
            this.groupBox1.Controls.Add(this.lblStTime);
            this.groupBox1.Enabled = false;
            this.groupBox1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new System.Drawing.Point(12, 150);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(414, 113);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "集計方法";
            // 
            // cmbMarume2
            // 
            this.cmbMarume2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMarume2.FormattingEnabled = true;
            this.cmbMarume2.Location = new System.Drawing.Point(270, 68);
            this.cmbMarume2.Name = "cmbMarume2";
            this.cmbMarume2.Size = new System.Drawing.Size(125, 27);
            this.cmbMarume2.TabIndex = 9;
            // 
            // cmbMarume1
            // 
            this.cmbMarume1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMarume1.FormattingEnabled = true;
            this.cmbMarume1.Location = new System.Drawing.Point(270, 25);
            this.cmbMarume1.Name = "cmbMarume1";
            this.cmbMarume1.Size = new System.Drawing.Size(125, 27);
            this.cmbMarume1.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(201, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 19);
            this.label4.TabIndex = 7;
            this.label4.Text = "間隔で";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(201, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 19);
            this.label3.TabIndex = 6;
            this.label3.Text = "間隔で";
            // 
            // cmbUnit2
            // 
            this.cmbUnit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit2.FormattingEnabled = true;
            this.cmbUnit2.Location = new System.Drawing.Point(151, 68);
            this.cmbUnit2.Name = "cmbUnit2";
            this.cmbUnit2.Size = new System.Drawing.Size(44, 27);
            this.cmbUnit2.TabIndex = 8;
            // 
            // cmbUnit1
            // 
            this.cmbUnit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit1.FormattingEnabled = true;
            this.cmbUnit1.Location = new System.Drawing.Point(151, 25);
            this.cmbUnit1.Name = "cmbUnit1";
            this.cmbUnit1.Size = new System.Drawing.Size(44, 27);
            this.cmbUnit1.TabIndex = 5;
            // 
            // numUD2
            // 
            this.numUD2.Location = new System.Drawing.Point(99, 68);
            this.numUD2.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numUD2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD2.Name = "numUD2";
            this.numUD2.Size = new System.Drawing.Size(46, 26);
            this.numUD2.TabIndex = 7;
            this.numUD2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numUD1
            // 
            this.numUD1.Location = new System.Drawing.Point(99, 26);
            this.numUD1.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numUD1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUD1.Name = "numUD1";
            this.numUD1.Size = new System.Drawing.Size(46, 26);
            this.numUD1.TabIndex = 4;
            this.numUD1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblEdTime
            // 
            this.lblEdTime.AutoSize = true;
            this.lblEdTime.Location = new System.Drawing.Point(8, 71);
            this.lblEdTime.Name = "lblEdTime";
            this.lblEdTime.Size = new System.Drawing.Size(85, 19);
            this.lblEdTime.TabIndex = 1;
            this.lblEdTime.Text = "終了時間";
            // 
            // lblStTime
            // 
            this.lblStTime.AutoSize = true;
            this.lblStTime.Location = new System.Drawing.Point(8, 29);
            this.lblStTime.Name = "lblStTime";
            this.lblStTime.Size = new System.Drawing.Size(85, 19);
            this.lblStTime.TabIndex = 0;
            this.lblStTime.Text = "開始時間";
            // 
            // chkDetail
            // 
            this.chkDetail.AutoSize = true;
            this.chkDetail.Enabled = false;
            this.chkDetail.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkDetail.Location = new System.Drawing.Point(24, 269);
            this.chkDetail.Name = "chkDetail";
            this.chkDetail.Size = new System.Drawing.Size(240, 23);
            this.chkDetail.TabIndex = 10;
            this.chkDetail.Text = "打刻時間の詳細を出力する";
            this.chkDetail.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(237, 304);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "登録";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(343, 304);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "終了";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // utcTarget
            // 
            this.utcTarget.Location = new System.Drawing.Point(14, 77);
            this.utcTarget.Name = "utcTarget";
            this.utcTarget.Size = new System.Drawing.Size(297, 38);
            this.utcTarget.TabIndex = 1;
            this.utcTarget.Changed += new jp.dip.pellara.Dakoku.ExControl.UTargetCombo.SelectChangeEventHandler(this.utcTarget_Changed);
            // 
            // utlTarget
            // 
            this.utlTarget.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.utlTarget.Location = new System.Drawing.Point(14, 14);
            this.utlTarget.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.utlTarget.Name = "utlTarget";
            this.utlTarget.Size = new System.Drawing.Size(429, 55);
            this.utlTarget.TabIndex = 28;
            // 
            // chkKyukei
            // 
            this.chkKyukei.AutoSize = true;
            this.chkKyukei.Enabled = false;
            this.chkKyukei.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkKyukei.Location = new System.Drawing.Point(24, 121);
            this.chkKyukei.Name = "chkKyukei";
            this.chkKyukei.Size = new System.Drawing.Size(224, 23);
            this.chkKyukei.TabIndex = 2;
            this.chkKyukei.Text = "休憩時間を自動計算する";
            this.chkKyukei.UseVisualStyleBackColor = true;
            // 
            // FormSyukeiSetting
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 343);
            this.Controls.Add(this.chkKyukei);
            this.Controls.Add(this.utlTarget);
            this.Controls.Add(this.utcTarget);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkDetail);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormSyukeiSetting";
            this.Text = "集計設定";
            this.Load += new System.EventHandler(this.FormSyukeiSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUD1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblEdTime;
        private System.Windows.Forms.Label lblStTime;
        private jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo cmbMarume2;
        private jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo cmbMarume1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo cmbUnit2;
        private jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo cmbUnit1;
        private System.Windows.Forms.NumericUpDown numUD2;
        private System.Windows.Forms.NumericUpDown numUD1;
        private System.Windows.Forms.CheckBox chkDetail;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private jp.dip.pellara.Dakoku.ExControl.UTargetCombo utcTarget;
        private jp.dip.pellara.Dakoku.ExControl.UTargetLabel utlTarget;
        private System.Windows.Forms.CheckBox chkKyukei;
    }
}
