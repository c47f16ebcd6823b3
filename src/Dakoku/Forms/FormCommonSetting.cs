/*
 * Edits the shared labels for the clock-in, clock-out and break states, the sound played on break,
 * and the sort-on-punch option. Load runs three license checks that set m_syukei, m_shimebi and
 * m_shift, and a date check that sets m_ErrDate. It then fills the sound list, which has an empty
 * entry at index 0, and reads the stored labels and defaults. btnOK_Click writes the settings
 * between BeginTransaction and Commit or Rollback on m_objCDbCon, and the flags decide which
 * writes run. Index 1 of the sound list holds one file chosen outside the media list, and m_cmbAdd
 * records that the slot is in use.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Forms
{
	/// <summary>
	/// FormCommonSetting の概要の説明です。
	/// </summary>
	public class FormCommonSetting : SubFormBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtTaikin;
		private System.Windows.Forms.TextBox txtSyukin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TextBox txtKyukei;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnPlay;
		private System.Windows.Forms.Button btnSansyo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbKyukeiSound;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		//共通設定有無フラグ
		bool m_syukei;
		/// <summary>
		/// Set in Load when the second license check returns a positive count; only then is the
		/// sort setting saved.
		/// </summary>
		bool m_shimebi;
		/// <summary>
		/// Set by the third license check; either this or m_syukei enables saving the break label
		/// and break sound.
		/// </summary>
		bool m_shift;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox chkSort;

		//追加フラグ
		bool m_cmbAdd;

		//日付不整合
		bool m_ErrDate;

		/// <summary>
		/// Used by btnOK_Click to update the labels and the break sound; btnPlay_Click creates its
		/// own instance.
		/// </summary>
		CSoundInfo m_objCSound;
		private CDbConfig m_objCDbCon;
		private CLicenseInfo m_objCLicense;

		/// <summary>
		/// Filled by GetWaveFromMedia in Load and copied into the combo box once.
		/// </summary>
		private ArrayList m_list; 

		public FormCommonSetting()
			:base(AUTH_ID.M_COMMON)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_objCSound = new CSoundInfo();
			m_objCDbCon = new CDbConfig();

			m_objCLicense = new CLicenseInfo();

			m_list = new ArrayList();

		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//ライセンスチェック(サイレント)
			if(!m_syukei && !m_shift)
			{
				// Runs only when neither break-feature flag is set, once for each of the two codes
				// that enable them; the save below still goes ahead.
				m_objCLicense.DispHelp("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg","休憩音設定、休憩名称変更");
				m_objCLicense.DispHelp("OTg5M2JiMDFlNTExMGE3ZjNiNDNmZDc0Y2M1MzA0ZmY","休憩音設定、休憩名称変更");
			}
			if(!m_shimebi)
			{
				m_objCLicense.DispHelp("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI","打刻ソート");
			}

			// The warning does not stop the save; the m_ErrDate checks below skip the break and
			// sort writes instead, so only the clock-in and clock-out labels are stored.
			if(m_ErrDate)
			{
				MessageBox.Show(this,"このマシンの日付が不正です",
					this.Text,
					MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}

			if(MessageBox.Show(this,"この設定を登録しますか？",
				this.Text,
				MessageBoxButtons.OKCancel,MessageBoxIcon.Question)
				== DialogResult.Cancel)
			{
				return;
			}

			m_objCDbCon.BeginTransaction();

			Hashtable colum = new Hashtable();
			// Keys are MEISYO_NO values cast to Int32, matching the MEISYO_ID values read back in
			// Load.
			colum.Add((Int32)CSoundInfo.MEISYO_NO.MEISYO_NO_SYUKIN,txtSyukin.Text);
			colum.Add((Int32)CSoundInfo.MEISYO_NO.MEISYO_NO_TAIKIN,txtTaikin.Text);

			if(m_syukei || m_shift)
			{
				if(!m_ErrDate)
				{
					colum.Add((Int32)CSoundInfo.MEISYO_NO.MEISYO_NO_KYUKEI,txtKyukei.Text);
				}
			}

			bool bRet = m_objCSound.UpdMeisyo(colum);

			// The sound is written only if the label update returned true, so bRet carries the
			// first failure forward.
			if((bRet && m_syukei) || (bRet && m_shift))
			{
				if(!m_ErrDate)
				{
					bRet = m_objCSound.AddKyukeiSound(cmbKyukeiSound.Text);
				}
			}

			//登録が成功しそう&打刻ソート有効の場合ソート設定も行う
			if(bRet && m_shimebi && (!m_ErrDate))
			{
				bRet = m_objCDbCon.AddSortEnable(chkSort.Checked);
			}

			// With m_ErrDate set, bRet is still the result of UpdMeisyo, so the labels alone are
			// committed or rolled back.
			if(!bRet)
			{
				m_objCDbCon.Rollback();
				MessageBox.Show(this,"登録に失敗しました",
					this.Text,
					MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return;
			}

			m_objCDbCon.Commit();

			MessageBox.Show(this,"登録しました",
				this.Text,
				MessageBoxButtons.OK,MessageBoxIcon.Information);

			// Setting DialogResult on a modal form closes it and hands OK to the caller.
			DialogResult = DialogResult.OK;
		}

		private void FormCommonSetting_Load(object sender, System.EventArgs e)
		{
			// ライセンスチェック
			// 休憩音設定、休憩名称変更
			if((m_objCLicense.ChkLicense("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg")>0) )
				{ m_syukei = true; }
			// 打刻ソート
			if((m_objCLicense.ChkLicense("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI")>0) )
				{ m_shimebi = true; }

			if((m_objCLicense.ChkLicense("OTg5M2JiMDFlNTExMGE3ZjNiNDNmZDc0Y2M1MzA0ZmY")>0) )
				{ m_shift = true; }

			//打刻日付チェック
			CDakokuInfo objCdakoku = new CDakokuInfo(); 
			if(!objCdakoku.ChkRegistDate())
			{
				m_ErrDate = true;
			}
			
			//休憩時の音声コンボボックス
			CSoundInfo.GetWaveFromMedia(ref m_list);
			// The empty entry inserted at index 0 is the one btnReset selects and btnPlay skips.
			cmbKyukeiSound.Items.AddRange(m_list.ToArray());
			cmbKyukeiSound.Items.Insert(0,"");

			DataSet ds = new DataSet();

			if(m_objCDbCon.GetMeisyo(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUTAI,ref ds) > 0)
			{
				Int32 iID;
				string strValue;

				// Rows whose ID is neither clock-in nor clock-out all go to txtKyukei, so if there
				// are several, the last one read wins.
				foreach (DataRow row in ds.Tables["GET_MEISYO"].Rows)
				{
					iID = (Int32)row["MEISYO_ID"];
					strValue = row["MEISYO"].ToString();

					if(iID == (Int32)CSoundInfo.MEISYO_NO.MEISYO_NO_SYUKIN)
					{
						txtSyukin.Text = strValue;
					}
					else if(iID == (Int32)CSoundInfo.MEISYO_NO.MEISYO_NO_TAIKIN)
					{
						txtTaikin.Text = strValue;
					}
					else
					{
						txtKyukei.Text = strValue;
					}
				}
			}

			// Clear drops rows but keeps the tables, so GetDefaultInfo refills the same ds.
			ds.Clear();

			//休憩時音声設定
			CDbConfig objCDbCon = new CDbConfig();
			if(objCDbCon.GetDefaultInfo("wave_kyukei",ref ds))
			{
				// Rows[0] is read without a count check, so a true return is taken to mean that at
				// least one row exists.
				if(ds.Tables["GET_DEFAULT"].Rows[0]["column_value"] != System.DBNull.Value)
				{
					// With the DropDownList style, a value that is not in Items cannot be shown,
					// so it is inserted at index 1 and selected explicitly.
					cmbKyukeiSound.Text = ds.Tables["GET_DEFAULT"].Rows[0]["column_value"].ToString();

					//コンボボックス内に設定値が含まれるか？含まれない場合は追加する
					if(!cmbKyukeiSound.Items.Contains(ds.Tables["GET_DEFAULT"].Rows[0]["column_value"].ToString()))
					{
						//フラグを立てる
						m_cmbAdd = true;
						cmbKyukeiSound.Items.Insert(1,ds.Tables["GET_DEFAULT"].Rows[0]["column_value"].ToString());
						cmbKyukeiSound.SelectedIndex = 1;
					}
				}
			}

			ds.Tables.Clear();
			
			//打刻ソート設定を取得する
			if(objCDbCon.GetDefaultInfo("dakoku_sort",ref ds))
			{
				// bool.Parse accepts only "True" or "False", ignoring case and surrounding spaces;
				// any other stored text throws FormatException.
				if(bool.Parse(ds.Tables["GET_DEFAULT"].Rows[0]["column_value"].ToString()))
				{
					chkSort.Checked = true;
				}
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnSansyo_Click(object sender, System.EventArgs e)
		{
			// Opens in the Media folder under the Windows directory; FileName is cleared so no
			// earlier choice is prefilled.
			openFileDialog1.InitialDirectory = CSoundInfo.GetWinDir() + "\\Media";
			openFileDialog1.FileName = "";

			if(openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				//フラグが立っていたら消す
				if(m_cmbAdd)
				{
					//2番目の要素を削除する
					cmbKyukeiSound.Items.RemoveAt(1);
				}

				//コンボボックスに追加する(2値目によく使われるファイルを入れておきたいので消しては入れを繰り返す)
				cmbKyukeiSound.Items.Insert(1,openFileDialog1.FileName);
				// After two browses the list reads "", second file, then the media files, because
				// the first custom file was removed from slot 1.
				cmbKyukeiSound.SelectedIndex = 1;

				//フラグを立てる
				m_cmbAdd = true;
			}
		}

		private void btnPlay_Click(object sender, System.EventArgs e)
		{
			if(cmbKyukeiSound.Text != string.Empty)
			{
				string strFile = cmbKyukeiSound.Text;

				//音声テスト
				CSoundInfo objCSound = new CSoundInfo();
				// Plays the text as it stands, whether it is a media list name or a full path from
				// the browse button.
				objCSound.Play(strFile);
			}
		}

		private void cmbKyukeiSound_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			txtSyukin.Text = "出勤";
			txtTaikin.Text = "退勤";
			txtKyukei.Text = "休憩";
			// Index 0 is the empty entry, meaning no break sound.
			cmbKyukeiSound.SelectedIndex = 0;
			chkSort.Checked = false;
		}

		private void cmbKyukeiSound_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The tooltip repeats the selected text so that long paths can be read in full.
			toolTip1.SetToolTip(cmbKyukeiSound,cmbKyukeiSound.Text);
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
			this.components = new System.ComponentModel.Container();
			this.btnReset = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkSort = new System.Windows.Forms.CheckBox();
			this.btnPlay = new System.Windows.Forms.Button();
			this.txtKyukei = new System.Windows.Forms.TextBox();
			this.btnSansyo = new System.Windows.Forms.Button();
			this.txtTaikin = new System.Windows.Forms.TextBox();
			this.cmbKyukeiSound = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSyukin = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(382, 24);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(127, 30);
			this.btnReset.TabIndex = 8;
			this.btnReset.Text = "規定値に戻す";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkSort);
			this.groupBox1.Controls.Add(this.btnPlay);
			this.groupBox1.Controls.Add(this.txtKyukei);
			this.groupBox1.Controls.Add(this.btnSansyo);
			this.groupBox1.Controls.Add(this.btnReset);
			this.groupBox1.Controls.Add(this.txtTaikin);
			this.groupBox1.Controls.Add(this.cmbKyukeiSound);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtSyukin);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(25, 22);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(515, 245);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "共通設定";
			// 
			// chkSort
			// 
			this.chkSort.AutoSize = true;
			this.chkSort.Location = new System.Drawing.Point(11, 206);
			this.chkSort.Name = "chkSort";
			this.chkSort.Size = new System.Drawing.Size(424, 23);
			this.chkSort.TabIndex = 7;
			this.chkSort.Text = "打刻時に、画面表示を出勤順(降順)に並び替えする";
			this.chkSort.UseVisualStyleBackColor = true;
			// 
			// btnPlay
			// 
			this.btnPlay.Location = new System.Drawing.Point(434, 170);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size(75, 30);
			this.btnPlay.TabIndex = 6;
			this.btnPlay.Text = "再生";
			this.btnPlay.UseVisualStyleBackColor = true;
			this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
			// 
			// txtKyukei
			// 
			this.txtKyukei.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtKyukei.Location = new System.Drawing.Point(146, 102);
			this.txtKyukei.MaxLength = 3;
			this.txtKyukei.Name = "txtKyukei";
			this.txtKyukei.Size = new System.Drawing.Size(93, 26);
			this.txtKyukei.TabIndex = 3;
			// 
			// btnSansyo
			// 
			this.btnSansyo.Location = new System.Drawing.Point(434, 138);
			this.btnSansyo.Name = "btnSansyo";
			this.btnSansyo.Size = new System.Drawing.Size(75, 30);
			this.btnSansyo.TabIndex = 5;
			this.btnSansyo.Text = "参照...";
			this.btnSansyo.UseVisualStyleBackColor = true;
			this.btnSansyo.Click += new System.EventHandler(this.btnSansyo_Click);
			// 
			// txtTaikin
			// 
			this.txtTaikin.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtTaikin.Location = new System.Drawing.Point(146, 66);
			this.txtTaikin.MaxLength = 3;
			this.txtTaikin.Name = "txtTaikin";
			this.txtTaikin.Size = new System.Drawing.Size(93, 26);
			this.txtTaikin.TabIndex = 2;
			// 
			// cmbKyukeiSound
			// 
			this.cmbKyukeiSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbKyukeiSound.FormattingEnabled = true;
			this.cmbKyukeiSound.Location = new System.Drawing.Point(146, 139);
			this.cmbKyukeiSound.Name = "cmbKyukeiSound";
			this.cmbKyukeiSound.Size = new System.Drawing.Size(278, 27);
			this.cmbKyukeiSound.TabIndex = 4;
			this.cmbKyukeiSound.SelectedIndexChanged += new System.EventHandler(this.cmbKyukeiSound_SelectedIndexChanged);
			this.cmbKyukeiSound.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbKyukeiSound_KeyPress);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 19);
			this.label3.TabIndex = 1;
			this.label3.Text = "休憩時の音声";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(7, 105);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 19);
			this.label4.TabIndex = 4;
			this.label4.Text = "休憩時の状態";
			// 
			// txtSyukin
			// 
			this.txtSyukin.ImeMode = System.Windows.Forms.ImeMode.On;
			this.txtSyukin.Location = new System.Drawing.Point(146, 28);
			this.txtSyukin.MaxLength = 3;
			this.txtSyukin.Name = "txtSyukin";
			this.txtSyukin.Size = new System.Drawing.Size(93, 26);
			this.txtSyukin.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 69);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 19);
			this.label2.TabIndex = 1;
			this.label2.Text = "退勤時の状態";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 19);
			this.label1.TabIndex = 0;
			this.label1.Text = "出勤時の状態";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(374, 278);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "登録";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(459, 278);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 30);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "終了";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// FormCommonSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(564, 314);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "FormCommonSetting";
			this.Text = "共通設定";
			this.Load += new System.EventHandler(this.FormCommonSetting_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
