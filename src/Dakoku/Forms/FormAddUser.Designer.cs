namespace jp.dip.pellara.Dakoku.Forms
{
    partial class FormAddUser
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblShozoku = new System.Windows.Forms.Label();
            this.btnShime = new System.Windows.Forms.Button();
            this.btnSyukei = new System.Windows.Forms.Button();
            this.btnkyukei = new System.Windows.Forms.Button();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.btnAddShozoku = new System.Windows.Forms.Button();
            this.btnAddUserEnd = new System.Windows.Forms.Button();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.btnKokyu = new System.Windows.Forms.Button();
            this.lblFelica = new System.Windows.Forms.Label();
            this.ecboSoshiki = new jp.dip.pellara.Dakoku.ExControl.ExSoshikiCombo();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblName.Location = new System.Drawing.Point(10, 54);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(111, 19);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "ユーザー氏名";
            // 
            // lblShozoku
            // 
            this.lblShozoku.AutoSize = true;
            this.lblShozoku.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblShozoku.Location = new System.Drawing.Point(55, 86);
            this.lblShozoku.Name = "lblShozoku";
            this.lblShozoku.Size = new System.Drawing.Size(66, 19);
            this.lblShozoku.TabIndex = 5;
            this.lblShozoku.Text = "組織名";
            // 
            // btnShime
            // 
            this.btnShime.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShime.Location = new System.Drawing.Point(226, 125);
            this.btnShime.Name = "btnShime";
            this.btnShime.Size = new System.Drawing.Size(150, 30);
            this.btnShime.TabIndex = 5;
            this.btnShime.Text = "締め日設定";
            this.btnShime.UseVisualStyleBackColor = true;
            this.btnShime.Click += new System.EventHandler(this.btnShime_Click);
            // 
            // btnSyukei
            // 
            this.btnSyukei.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSyukei.Location = new System.Drawing.Point(226, 161);
            this.btnSyukei.Name = "btnSyukei";
            this.btnSyukei.Size = new System.Drawing.Size(150, 30);
            this.btnSyukei.TabIndex = 7;
            this.btnSyukei.Text = "集計設定";
            this.btnSyukei.UseVisualStyleBackColor = true;
            this.btnSyukei.Click += new System.EventHandler(this.btnSyukei_Click);
            // 
            // btnkyukei
            // 
            this.btnkyukei.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnkyukei.Location = new System.Drawing.Point(59, 125);
            this.btnkyukei.Name = "btnkyukei";
            this.btnkyukei.Size = new System.Drawing.Size(150, 30);
            this.btnkyukei.TabIndex = 4;
            this.btnkyukei.Text = "勤務時間設定";
            this.btnkyukei.UseVisualStyleBackColor = true;
            this.btnkyukei.Click += new System.EventHandler(this.btnkyukei_Click);
            // 
            // btnAddUser
            // 
            this.btnAddUser.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddUser.Location = new System.Drawing.Point(244, 213);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(75, 30);
            this.btnAddUser.TabIndex = 8;
            this.btnAddUser.Text = "登録";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // btnAddShozoku
            // 
            this.btnAddShozoku.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddShozoku.Location = new System.Drawing.Point(325, 83);
            this.btnAddShozoku.Name = "btnAddShozoku";
            this.btnAddShozoku.Size = new System.Drawing.Size(75, 30);
            this.btnAddShozoku.TabIndex = 3;
            this.btnAddShozoku.Text = "新規";
            this.btnAddShozoku.UseVisualStyleBackColor = true;
            this.btnAddShozoku.Click += new System.EventHandler(this.btnAddShozoku_Click);
            // 
            // btnAddUserEnd
            // 
            this.btnAddUserEnd.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddUserEnd.Location = new System.Drawing.Point(325, 213);
            this.btnAddUserEnd.Name = "btnAddUserEnd";
            this.btnAddUserEnd.Size = new System.Drawing.Size(75, 30);
            this.btnAddUserEnd.TabIndex = 9;
            this.btnAddUserEnd.Text = "終了";
            this.btnAddUserEnd.UseVisualStyleBackColor = true;
            this.btnAddUserEnd.Click += new System.EventHandler(this.btnAddUserEnd_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUserName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtUserName.Location = new System.Drawing.Point(127, 51);
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(273, 26);
            this.txtUserName.TabIndex = 1;
            // 
            // btnKokyu
            // 
            this.btnKokyu.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnKokyu.Location = new System.Drawing.Point(59, 161);
            this.btnKokyu.Name = "btnKokyu";
            this.btnKokyu.Size = new System.Drawing.Size(150, 30);
            this.btnKokyu.TabIndex = 6;
            this.btnKokyu.Text = "公休日設定";
            this.btnKokyu.UseVisualStyleBackColor = true;
            this.btnKokyu.Click += new System.EventHandler(this.btnKokyu_Click);
            // 
            // lblFelica
            // 
            this.lblFelica.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFelica.Location = new System.Drawing.Point(10, 9);
            this.lblFelica.Name = "lblFelica";
            this.lblFelica.Size = new System.Drawing.Size(390, 37);
            this.lblFelica.TabIndex = 102;
            this.lblFelica.Text = "カードをFeliCaにセットして下さい";
            this.lblFelica.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ecboSoshiki
            // 
            this.ecboSoshiki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ecboSoshiki.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ecboSoshiki.FormattingEnabled = true;
            this.ecboSoshiki.Location = new System.Drawing.Point(127, 83);
            this.ecboSoshiki.Name = "ecboSoshiki";
            this.ecboSoshiki.Size = new System.Drawing.Size(192, 27);
            this.ecboSoshiki.TabIndex = 2;
            // 
            // FormAddUser
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 258);
            this.Controls.Add(this.ecboSoshiki);
            this.Controls.Add(this.lblFelica);
            this.Controls.Add(this.btnKokyu);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.btnAddUserEnd);
            this.Controls.Add(this.btnAddShozoku);
            this.Controls.Add(this.btnAddUser);
            this.Controls.Add(this.btnkyukei);
            this.Controls.Add(this.btnSyukei);
            this.Controls.Add(this.btnShime);
            this.Controls.Add(this.lblShozoku);
            this.Controls.Add(this.lblName);
            this.Name = "FormAddUser";
            this.Load += new System.EventHandler(this.FormAddUser_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAddUser_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnShime;
        private System.Windows.Forms.Button btnSyukei;
        private System.Windows.Forms.Button btnkyukei;
        private System.Windows.Forms.Button btnAddUser;
        private System.Windows.Forms.Button btnAddShozoku;
        private System.Windows.Forms.Button btnAddUserEnd;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblShozoku;
        private System.Windows.Forms.Button btnKokyu;
        private System.Windows.Forms.Label lblFelica;
        private jp.dip.pellara.Dakoku.ExControl.ExSoshikiCombo ecboSoshiki;
    }
}
