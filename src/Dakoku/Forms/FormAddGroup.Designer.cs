namespace jp.dip.pellara.Dakoku.Forms
{
    partial class FormAddGroup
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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblGroup = new System.Windows.Forms.Label();
            this.txtGroup = new System.Windows.Forms.TextBox();
            this.btnSoundMsg = new System.Windows.Forms.Button();
            this.btnShime = new System.Windows.Forms.Button();
            this.btnSyukei = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnkyukei = new System.Windows.Forms.Button();
            this.btnKokyu = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroup.Location = new System.Drawing.Point(3, 23);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblGroup.Size = new System.Drawing.Size(66, 19);
            this.lblGroup.TabIndex = 0;
            this.lblGroup.Text = "組織名";
            // 
            // txtGroup
            // 
            this.txtGroup.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGroup.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtGroup.Location = new System.Drawing.Point(75, 20);
            this.txtGroup.MaxLength = 50;
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(293, 26);
            this.txtGroup.TabIndex = 1;
            // 
            // btnSoundMsg
            // 
            this.btnSoundMsg.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSoundMsg.Location = new System.Drawing.Point(30, 134);
            this.btnSoundMsg.Name = "btnSoundMsg";
            this.btnSoundMsg.Size = new System.Drawing.Size(160, 30);
            this.btnSoundMsg.TabIndex = 6;
            this.btnSoundMsg.Text = "音・メッセージ設定";
            this.btnSoundMsg.UseVisualStyleBackColor = true;
            this.btnSoundMsg.Click += new System.EventHandler(this.btnSoundMsg_Click);
            // 
            // btnShime
            // 
            this.btnShime.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShime.Location = new System.Drawing.Point(210, 62);
            this.btnShime.Name = "btnShime";
            this.btnShime.Size = new System.Drawing.Size(158, 30);
            this.btnShime.TabIndex = 3;
            this.btnShime.Text = "締め日設定";
            this.btnShime.UseVisualStyleBackColor = true;
            this.btnShime.Click += new System.EventHandler(this.btnShime_Click);
            // 
            // btnSyukei
            // 
            this.btnSyukei.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSyukei.Location = new System.Drawing.Point(210, 98);
            this.btnSyukei.Name = "btnSyukei";
            this.btnSyukei.Size = new System.Drawing.Size(158, 30);
            this.btnSyukei.TabIndex = 5;
            this.btnSyukei.Text = "集計設定";
            this.btnSyukei.UseVisualStyleBackColor = true;
            this.btnSyukei.Click += new System.EventHandler(this.btnSyukei_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnInsert.Location = new System.Drawing.Point(182, 174);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(100, 30);
            this.btnInsert.TabIndex = 7;
            this.btnInsert.Text = "登録";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(288, 174);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "終了";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnkyukei
            // 
            this.btnkyukei.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnkyukei.Location = new System.Drawing.Point(32, 62);
            this.btnkyukei.Name = "btnkyukei";
            this.btnkyukei.Size = new System.Drawing.Size(158, 30);
            this.btnkyukei.TabIndex = 2;
            this.btnkyukei.Text = "勤務時間設定";
            this.btnkyukei.UseVisualStyleBackColor = true;
            this.btnkyukei.Click += new System.EventHandler(this.btnkyukei_Click);
            // 
            // btnKokyu
            // 
            this.btnKokyu.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnKokyu.Location = new System.Drawing.Point(32, 98);
            this.btnKokyu.Name = "btnKokyu";
            this.btnKokyu.Size = new System.Drawing.Size(158, 30);
            this.btnKokyu.TabIndex = 4;
            this.btnKokyu.Text = "公休日設定";
            this.btnKokyu.UseVisualStyleBackColor = true;
            this.btnKokyu.Click += new System.EventHandler(this.btnKokyu_Click);
            // 
            // FormAddGroup
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 211);
            this.Controls.Add(this.btnKokyu);
            this.Controls.Add(this.btnkyukei);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnSyukei);
            this.Controls.Add(this.btnShime);
            this.Controls.Add(this.btnSoundMsg);
            this.Controls.Add(this.txtGroup);
            this.Controls.Add(this.lblGroup);
            this.Name = "FormAddGroup";
            this.Text = "新規組織作成";
            this.Load += new System.EventHandler(this.FormAddGroup_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAddGroup_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.TextBox txtGroup;
        private System.Windows.Forms.Button btnSoundMsg;
        private System.Windows.Forms.Button btnShime;
        private System.Windows.Forms.Button btnSyukei;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnkyukei;
        private System.Windows.Forms.Button btnKokyu;
    }
}
