/*
 * Offers initialize, backup, restore and a schedule sub-dialog. Initialize and restore do not act
 * at once: each stores a request through AddDefaultInfo ("reset_fg" or "restore_path") and ends
 * the dialog with Retry. Backup closes the database connection and copies the database file to a
 * user-chosen .mdb under a folder in My Documents. The FileOk handlers reject the data folder and,
 * for backup, any non-.mdb name. _retCode holds the result, and FormClosing copies it into
 * DialogResult, so Retry or OK survives closing through the Close buttons.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Data;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
	/// <summary>
	/// FormConfig の概要の説明です。
	/// </summary>
	public class FormConfig : SubFormBase
	{
		private System.Windows.Forms.Button btnRestore;
		private System.Windows.Forms.Button btnBackUp;
		private System.Windows.Forms.Button btnInitialize;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnSchedule;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Closed just before the database file is copied in btnBackUp_Click.
		/// </summary>
		private CDataBase m_objCData;
		private CDbConfig m_objCDbCon;
		/// <summary>
		/// The user's documents folder; backups and restores start in a fixed subfolder that is
		/// created under it on demand.
		/// </summary>
		private string m_strMyDocument;
		private System.Windows.Forms.OpenFileDialog opFD;
		/// <summary>
		/// Starts as Cancel and is raised to Retry by initialize or restore, or to OK by the
		/// schedule dialog.
		/// </summary>
		private DialogResult _retCode = DialogResult.Cancel;
		
		//操作不能ディレクトリ
		private string NON_PERMIT_PATH;

		public FormConfig()
			:base(AUTH_ID.F_CONFIG)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_objCData = CDataBase.CreateInstance();
			m_objCDbCon = new CDbConfig();
			m_strMyDocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

			// Compared with == against Path.GetDirectoryName of the chosen file, so only that
			// exact folder string is refused.
			NON_PERMIT_PATH = DakokuCom.DAKOKU_DATA_PATH;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//初期化
		private void btnInitialize_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(this,"初期化を実行するには打刻くんを再起動する必要があります。\r\n再起動しますか？",
				"初期化",
				MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.OK)
			{
				System.Collections.Generic.Dictionary<string, string> column = new System.Collections.Generic.Dictionary<string, string>();
				// The value is stored as the string "True", not as a bool.
				column.Add("reset_fg","True");
				if(m_objCDbCon.AddDefaultInfo(column))
				{
					// _retCode is set as well, because FormClosing overwrites DialogResult with
					// _retCode.
					_retCode = DialogResult.Retry;
					DialogResult = DialogResult.Retry;
				}
			}
		}

		//バックアップ
		private void btnBackUp_Click(object sender, System.EventArgs e)
		{
			//現在日時
			System.DateTime dtNow = System.DateTime.Now;
			string strSource = DakokuCom.DAKOKU_DATABASE_FILE;
			// The name is "backup", then the short date with slashes removed, then the first eight
			// characters of the time of day (hh:mm:ss) with colons removed; with a yyyy/MM/dd
			// culture this gives backup + yyyyMMdd + HHmmss.
			string strDest = "backup" + dtNow.ToShortDateString().Replace("/","") +
				dtNow.TimeOfDay.ToString().Substring(0,8).Replace(":","");
			
			//マイドキュメント直下にディレクトリが無かったら作成する
			if(!Directory.Exists(@m_strMyDocument + "\\" + "FPS打刻くん_for_PaSoRi" ))
			{
				Directory.CreateDirectory(@m_strMyDocument + "\\" + "FPS打刻くん_for_PaSoRi");
			}
			saveFileDialog1.InitialDirectory = @m_strMyDocument + "\\" + "FPS打刻くん_for_PaSoRi";

			saveFileDialog1.FileName = strDest;

			if(saveFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				FileInfo fileSourceObj = new FileInfo(strSource);

				// The connection is closed before the file is copied, and the copy overwrites an
				// existing destination.
				m_objCData.close();
				fileSourceObj.CopyTo(saveFileDialog1.FileName,true);

				MessageBox.Show(this,"保存しました。",
					"バックアップ",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			//マイドキュメント直下にディレクトリが無かったら作成する
			if(!Directory.Exists(@m_strMyDocument + "\\" + "FPS打刻くん_for_PaSoRi" ))
			{
				Directory.CreateDirectory(@m_strMyDocument + "\\" + "FPS打刻くん_for_PaSoRi");
			}
			opFD.InitialDirectory = @m_strMyDocument + "\\" + "FPS打刻くん_for_PaSoRi";

			if(opFD.ShowDialog(this) == DialogResult.OK)
			{
				if(MessageBox.Show(this,"リストアを実行するには打刻くんを再起動する必要があります。\r\n再起動しますか？",
					"リストア",
					MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.OK)
				{
					System.Collections.Generic.Dictionary<string, string> column = new System.Collections.Generic.Dictionary<string, string>();
					// Only the chosen path is stored; the file is not read or checked beyond the
					// FileOk handler.
					column.Add("restore_path",opFD.FileName);
					if(m_objCDbCon.AddDefaultInfo(column))
					{
						_retCode = DialogResult.Retry;
						DialogResult = DialogResult.Retry;
					}
				}
			}
		}

		//スケジュール機能のON/OFF
		private void btnSchedule_Click(object sender, EventArgs e)
		{
			FormBackUp objForm = new FormBackUp();
			DialogResult result = objForm.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			objForm.Dispose();

			// Only OK is kept, so cancelling the schedule dialog does not undo an earlier Retry.
			if(result == DialogResult.OK)
			{
				_retCode = result;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//指定ディレクトリを確認する
			if(Path.GetDirectoryName(saveFileDialog1.FileName) == NON_PERMIT_PATH)
			{
				MessageBox.Show(this,"指定のフォルダは保存先に選択できません。\r\n" + 
					"別フォルダを指定してください。","バックアップ",
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				// Both checks run, so one bad choice can show two warnings; setting e.Cancel keeps
				// the dialog open for another choice.
				e.Cancel = true;
			}

			//拡張子を確認する
			if(Path.GetExtension(saveFileDialog1.FileName) != ".mdb")
			{
				MessageBox.Show(this,"拡張子が.mdbではありません。\r\n" + 
					".mdbを指定してください。","バックアップ",
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}

		private void opFD_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//指定ディレクトリを確認する
			if(Path.GetDirectoryName(opFD.FileName) == NON_PERMIT_PATH)
			{
				MessageBox.Show(this,"指定フォルダのファイルは選択できません。",
					"リストア",
					MessageBoxButtons.OK,MessageBoxIcon.Warning);
				// Only the folder is checked here; the dialog filter offers *.mdb, but no
				// extension check runs.
				e.Cancel = true;
			}
		}
		
		//閉じられる時
		private void FormConfig_FormClosing(object sender, FormClosingEventArgs e)
		{
			//Dispose後に参照するとエラー
			DialogResult = _retCode;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnRestore = new System.Windows.Forms.Button();
			this.btnBackUp = new System.Windows.Forms.Button();
			this.btnInitialize = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSchedule = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.opFD = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// btnRestore
			// 
			this.btnRestore.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnRestore.Location = new System.Drawing.Point(287, 25);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(118, 30);
			this.btnRestore.TabIndex = 2;
			this.btnRestore.Text = "リストア";
			this.btnRestore.UseVisualStyleBackColor = true;
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// btnBackUp
			// 
			this.btnBackUp.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnBackUp.Location = new System.Drawing.Point(150, 25);
			this.btnBackUp.Name = "btnBackUp";
			this.btnBackUp.Size = new System.Drawing.Size(118, 30);
			this.btnBackUp.TabIndex = 1;
			this.btnBackUp.Text = "バックアップ";
			this.btnBackUp.UseVisualStyleBackColor = true;
			this.btnBackUp.Click += new System.EventHandler(this.btnBackUp_Click);
			// 
			// btnInitialize
			// 
			this.btnInitialize.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnInitialize.Location = new System.Drawing.Point(12, 25);
			this.btnInitialize.Name = "btnInitialize";
			this.btnInitialize.Size = new System.Drawing.Size(118, 30);
			this.btnInitialize.TabIndex = 0;
			this.btnInitialize.Text = "初期化";
			this.btnInitialize.UseVisualStyleBackColor = true;
			this.btnInitialize.Click += new System.EventHandler(this.btnInitialize_Click);
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnClose.Location = new System.Drawing.Point(425, 61);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(118, 30);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "終了";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSchedule
			// 
			this.btnSchedule.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnSchedule.Location = new System.Drawing.Point(425, 25);
			this.btnSchedule.Name = "btnSchedule";
			this.btnSchedule.Size = new System.Drawing.Size(118, 30);
			this.btnSchedule.TabIndex = 3;
			this.btnSchedule.Text = "スケジュール";
			this.btnSchedule.UseVisualStyleBackColor = true;
			this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "MDB ファイル (*.mdb)|*.mdb";
			this.saveFileDialog1.RestoreDirectory = true;
			this.saveFileDialog1.Title = "バックアップ：名前を付けて保存";
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// opFD
			// 
			this.opFD.Filter = "MDB ファイル (*.mdb)|*.mdb";
			this.opFD.Title = "リストア：ファイル選択";
			this.opFD.FileOk += new System.ComponentModel.CancelEventHandler(this.opFD_FileOk);
			// 
			// FormConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(559, 105);
			this.Controls.Add(this.btnSchedule);
			this.Controls.Add(this.btnRestore);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnBackUp);
			this.Controls.Add(this.btnInitialize);
			this.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "FormConfig";
			this.Text = "バックアップ・リストア";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfig_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
