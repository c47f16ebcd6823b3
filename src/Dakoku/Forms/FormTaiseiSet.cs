/*
 * Edits the working-time detail rows of one target profile for two date kinds, one per tab; the
 * tab index is also the date_type passed to CSchedule. The constructor gathers each tab's controls
 * into two-element arrays indexed by tab, so shared handlers pick their controls with
 * tabMain.SelectedIndex. Load may open a transaction, fills the target combo from the default,
 * group and personal base settings, makes sure a base record exists and fills the grids. Add,
 * update and delete validate through setKinmuDetailInfo, write through CSchedule and reload with
 * DspTimeList. Register writes the base flags and commits; closing rolls back whenever commit is
 * set.
 */
#region Using

using System;
using System.Windows.Forms;
using System.Data;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

#endregion

namespace jp.dip.pellara.Dakoku.Forms
{
	/// <summary>
	/// 個人勤務時間設定クラス
	/// </summary>
	public partial class FormTaiseiSet : SubFormBase
	{
		#region "プライベート変数"

		/// <summary>
		/// 日付区分：開始時間コントロール配列
		/// </summary>
		private DateTimePicker[] dtpStart;

		/// <summary>
		/// 日付区分：終了時間コントロール配列
		/// </summary>
		private DateTimePicker[] dtpEnd;

		/// <summary>
		/// 日付区分：種別コントロール配列
		/// </summary>
		private ExControl.ExMeisyoCombo[] cmbShubetu;

		/// <summary>
		/// 日付区分：時間打刻オン
		/// </summary>
		private RadioButton[] rdoTimeSetOn;

		/// <summary>
		/// 日付区分：時間打刻オフ
		/// </summary>
		private RadioButton[] rdoTimeSetOff;

		/// <summary>
		/// 日付区分：時間リストグリッドコントロール配列
		/// </summary>
		private DataGridView[] dgvTimeList;

		/// <summary>
		/// 日付区分：追加ボタンコントロール配列
		/// </summary>
		private Button[] btnAdd;

		/// <summary>
		/// 日付区分：更新ボタンコントロール配列
		/// </summary>
		private Button[] btnUpd;

		/// <summary>
		/// 日付区分：削除ボタンコントロール配列
		/// </summary>
		private Button[] btnDel;

        /// <summary>
        /// スケジュール情報管理クラス
        /// </summary>
        private CSchedule _objCSchedule;

        /// <summary>
        /// 設定情報クラス
        /// </summary>
        private CDbConfig _objDbConfig;

		#endregion

		#region "イニシャライザ"

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="screenType">表示タイプ</param>
		public FormTaiseiSet(int screenType)
            : base(screenType)
		{
			// The designer controls must exist before the arrays below can be filled with them.
			InitializeComponent();

            // 初期化
            _objCSchedule = new CSchedule();
            _objDbConfig = new CDbConfig();

			// 各コントロールを配列に突っ込む
			dtpStart = new DateTimePicker[2];
			// Index 0 is the first tab and index 1 the second; every array below keeps this order,
			// because handlers index them with tabMain.SelectedIndex or with the grid's position
			// in dgvTimeList.
			dtpStart[0] = dtpStart1;
			dtpStart[1] = dtpStart2;

			dtpEnd = new DateTimePicker[2];
			dtpEnd[0] = dtpEnd1;
			dtpEnd[1] = dtpEnd2;

			cmbShubetu = new ExControl.ExMeisyoCombo [2];
			cmbShubetu[0] = cmbShubetu1;
			cmbShubetu[1] = cmbShubetu2;

			rdoTimeSetOn = new RadioButton[2];
			rdoTimeSetOn[0] = rdoTimeSetOn1;
			rdoTimeSetOn[1] = rdoTimeSetOn2;

			rdoTimeSetOff = new RadioButton[2];
			rdoTimeSetOff[0] = rdoTimeSetOff1;
			rdoTimeSetOff[1] = rdoTimeSetOff2;

			dgvTimeList = new DataGridView[2];
			dgvTimeList[0] = dgvTimeList1;
			dgvTimeList[1] = dgvTimeList2;

			btnAdd = new Button[2];
			btnAdd[0] = btnAdd1;
			btnAdd[1] = btnAdd2;

			btnUpd = new Button[2];
			btnUpd[0] = btnUpd1;
			btnUpd[1] = btnUpd2;

			btnDel = new Button[2];
			btnDel[0] = btnDel1;
			btnDel[1] = btnDel2;

			// One handler per button kind serves both tabs; it finds the tab from
			// tabMain.SelectedIndex, not from the sender.
			for(int i = 0; i < btnAdd.Length ; i++)
			{
				btnAdd[i].Click += new EventHandler(btnAdd_Click);
			}
			for (int i = 0; i < btnUpd.Length; i++)
			{
				btnUpd[i].Click += new EventHandler(btnUpd_Click);
			}
			for (int i = 0; i < btnDel.Length; i++)
			{
				btnDel[i].Click += new EventHandler(btnDel_Click);
			}
			// Selecting a row copies its values back into the same tab's input controls.
			for (int i = 0; i < dgvTimeList.Length; i++)
			{
				dgvTimeList[i].SelectionChanged += new EventHandler(dgvTimeList_SelectionChanged);
			}
			// Choosing a kind presets the rounding radio buttons; see
			// cmbShubetu_SelectedIndexChanged.
			for (int i = 0; i < cmbShubetu.Length; i++)
			{
				cmbShubetu[i].SelectedIndexChanged += new EventHandler(cmbShubetu_SelectedIndexChanged);
			}
		}
		#endregion

		#region イベントハンドラ

		/// <summary>
		/// フォームロードイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormTaiseiSet_Load(object sender, EventArgs e)
		{
			//トランザクション
			if (this.commit)
			{				
				// When commit is set, the form owns the transaction: register commits it and
				// closing the form rolls it back. Otherwise no transaction is opened here and the
				// buttons are relabelled as OK and Cancel.
				this._objCSchedule.BeginTransaction();
			}
			else
			{
				btnReg.Text = "OK";
				btnEnd.Text = "キャンセル";
			}

			// 会社設定の休日設定を取得
			KinmuInfo objKinmuInfo1 = new KinmuInfo();
			// All three levels are read first; a return above zero is treated as "record exists"
			// in the branches below.
			int ret1 = this._objCSchedule.GetKinmuBase(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0, ref objKinmuInfo1);
			// グループの休日設定を取得
			KinmuInfo objKinmuInfo2 = new KinmuInfo();
			int ret2 = this._objCSchedule.GetKinmuBase(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP, this.groupNo, ref objKinmuInfo2);
			// 個人の休日設定を取得
			KinmuInfo objKinmuInfo3 = new KinmuInfo();
			int ret3 = this._objCSchedule.GetKinmuBase(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, this.userId, ref objKinmuInfo3);

			// 管理者設定を見て対象プロファイルの作成
			DakokuCom.PROFILE_TYPE selectedType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;
			bool blSetting = false;
			// The screen type picks which profile levels go into the target combo. selectedType
			// ends on the most specific level that exists and is not deleted, and blSetting is the
			// inverse of that level's muko_flg.
			if (DakokuCom.chkType(this._ScreenType, 256))
			{
				// 会社側管理者から使用(会社設定のみ)
				this.ucbTarget.addComb(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT);
				// The default entry is added even when no default record exists, but it is only
				// preselected when one does.
				if(ret1 > 0)
				{
					selectedType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT;
					blSetting = !objKinmuInfo1.muko_flg;
				}
			}
			else if (DakokuCom.chkType(this._ScreenType, 512))
			{
				// グループ側管理者から使用(会社設定・グループ設定)
				if (ret1 > 0)
				{
					this.ucbTarget.addComb(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT);
					selectedType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT;
				}
				this.ucbTarget.addComb(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP);
				// A group record overrides the default selection only when it exists and del_flg
				// is false.
				if (ret2 > 0 && !objKinmuInfo2.del_flg)
				{
					selectedType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP;
					blSetting = !objKinmuInfo2.muko_flg;
				}
			}
			else
			{
				// 設定者側から使用(会社設定・グループ設定・個人設定)
				if (ret2 > 0 && !objKinmuInfo2.del_flg)
				{
					// In this branch only one inherited level is offered: the group when it exists
					// and is not deleted, otherwise the default when it exists.
					this.ucbTarget.addComb(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP);
					selectedType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP;					
				}
				else if (ret1 > 0)
				{
					this.ucbTarget.addComb(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT);
					selectedType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT;
				}
				// The personal entry is always offered here and wins the selection when a live
				// personal record exists.
				this.ucbTarget.addComb(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL);
				if (ret3 > 0 && !objKinmuInfo3.del_flg)
				{
					selectedType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL;
					blSetting = !objKinmuInfo3.muko_flg;
				}
			}
			this.ucbTarget.changeCmbMainSelection(selectedType);
			this.ucbTarget.changeCmbSubSelection(blSetting);

			// Both kind combos are loaded before any grid row is selected, so SelectionChanged can
			// set SelectedValue on them.
			for (int i = 0; i < cmbShubetu.Length; i ++)
			{
				this.cmbShubetu[i].setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_TAISEI);
			}
            // objKinmuInfo1 is reused for the record of the profile actually being edited.
            objKinmuInfo1.clear();
			if (_objCSchedule.GetKinmuBase(targetType,targetId ,ref objKinmuInfo1) == 0)
			{
				// With no base record yet, one is created and the grids are left empty, since
				// there are no detail rows to show. On failure Load returns early and the tab
				// button state and the target label below are not set.
				if (_objCSchedule.AddKinmuBase(targetType, targetId, 1, 0) <= 0)
				{
					MessageBox.Show(this, "画面の初期化に失敗しました", this.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			else
			{
				// Each j is both the grid index and the date_type that is queried.
				for (int j = 0; j < dgvTimeList.Length; j++)
				{
					// リスト表示
					DspTimeList(j);
				}
			}
			// 最初に表示するタブも、データがなければボタンを操作できないようにする
			tabMain_SelectedIndexChanged(this.tabMain, EventArgs.Empty);
			// 一覧の列幅を一覧の大きさに合わせ直す（Monoでは配置前の大きさで計算されたままになる）
			foreach (DataGridView dgv in dgvTimeList)
			{
				// The existing comment explains why; this is done after the grids have been bound.
				dgv.PerformLayout();
			}
			this.utlTarget.setTargetAndId(targetType , targetName);
		}

		/// <summary>
		/// 各日付区分の開始時間値変更イベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dtpStart_ValueChanged(object sender, EventArgs e)
		{
            dtpEnd[tabMain.SelectedIndex].MinDate = dtpStart[tabMain.SelectedIndex].Value;
		}

		/// <summary>
		/// 登録ボタンイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnReg_Click(object sender, EventArgs e)
		{
			// ライセンスチェック
			CLicenseInfo zCheckLic = new CLicenseInfo();
			// A result of zero or below means the license check failed; help is shown and nothing
			// is saved.
			if (zCheckLic.ChkLicense("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg") <= 0)
			{
				zCheckLic.DispHelp("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg", "勤務時間設定");
				return;
			}

			// 日付チェック
			CDakokuInfo zChkDate = new CDakokuInfo();
			if (!zChkDate.ChkRegistDate())
			{
				// 不正日付が登録されている
				System.Windows.Forms.MessageBox.Show(this, "このマシンの日付が不正です", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}


			// 確認メッセージ
			string strMsg = "登録";
			// The same flow serves both modes; only the wording and the commit/rollback calls
			// differ.
			if (!this.commit)
			{
				strMsg = "反映";
			}

			if (MessageBox.Show(this, "この設定を" + strMsg + "しますか？", this.Text,
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
					System.Windows.Forms.DialogResult.Cancel)
			{
				return;						// 「いいえ」が選択された
			}


			int set1 = 0;
			int set2 = 0;
			// set1 and set2 cannot both be 1. Choosing another level gives set1=1, set2=0.
			// Choosing this level with the setting off gives set1=0, set2=1. Choosing this level
			// with the setting on gives 0 and 0.
			if (ucbTarget.getTargetSelectValue() != this.targetType)
			{
				// 対象プロファイルタイプが違った場合は保存フラグが変更になっているため値を設定
				set1 = 1;
			}
			if (ucbTarget.getTargetSelectValue() == this.targetType && !ucbTarget.getSettingSelectValue())
			{
				// 対象プロファイルタイプが同じで設定ステータスが使用する場合は値を設定
				set2 = 1;
			}

			//勤務時間設定
			if (_objCSchedule.UpdKinmuBase(targetType, targetId, set1, set2) <= 0)
			{
				if (this.commit)
				{
					// On failure the dialog result is Abort and the form stays open; the
					// transaction is already rolled back when commit is set.
					this._objCSchedule.Rollback();
				}
				MessageBox.Show(this, strMsg + "中に問題が発生したため操作を終了します。\r\nお手数ですが再度登録をお願い致します。", this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.Abort;
				return;
			}
			else
			{
				if (this.commit)
				{
					this._objCSchedule.Commit();
				}
				MessageBox.Show(this, strMsg + "しました。", this.Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Setting DialogResult closes a modal form, which raises FormClosed.
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// 終了ボタンイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEnd_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 画面終了イベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormTaiseiSet_FormClosed(object sender, FormClosedEventArgs e)
		{
			//トランザクション
			if (this.commit)
			{				
				// This runs on every close when commit is set, including after a successful Commit
				// in btnReg_Click.
				this._objCSchedule.Rollback();
			}
		}

		/// <summary>
		/// 追加ボタンイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			Button btnSender = (Button)sender;

			// setKinmuDetailInfo shows its own messages and returns false on an invalid range, a
			// clash or a cancelled overnight prompt; nothing is written in those cases.
			KinmuDetailInfo objKinmuDetailInfo = new KinmuDetailInfo();
			if (setKinmuDetailInfo(ref objKinmuDetailInfo , false))
			{
				// 登録
				if (_objCSchedule.AddKinmuDetail(objKinmuDetailInfo) <= 0)
				{
					MessageBox.Show(this, "時間の登録に失敗しました", this.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// リスト表示
				DspTimeList(this.tabMain.SelectedIndex);

				// The grid now has at least one row, so the buttons that
				// tabMain_SelectedIndexChanged or btnDel_Click may have disabled are turned back
				// on.
				btnDel[this.tabMain.SelectedIndex].Enabled = true;
				btnUpd[this.tabMain.SelectedIndex].Enabled = true;
			}
		}

		/// <summary>
		/// 編集ボタンイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUpd_Click(object sender, EventArgs e)
		{
			KinmuDetailInfo objKinmuDetailInfo = new KinmuDetailInfo();
			// blUpd true makes the clash check ignore the selected row, which is the row being
			// replaced.
			if (setKinmuDetailInfo(ref objKinmuDetailInfo, true))
			{
				// DBのKEY時間
				string strKeyTime = this.dgvTimeList[this.tabMain.SelectedIndex].SelectedRows[0].Cells["KAISHI_TIME" + this.tabMain.SelectedIndex.ToString()].Value.ToString();
				// 更新
				if (_objCSchedule.UpdKinmuDetail(targetType, targetId, this.tabMain.SelectedIndex, strKeyTime, objKinmuDetailInfo) <= 0)
				{
					MessageBox.Show(this, "時間が更新できません", this.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					// The row is keyed by the start time stored before the edit, read from the
					// hidden KAISHI_TIME0 or KAISHI_TIME1 column. It is read before the update
					// because the edit may change that start time.
					return;
				}
				// リスト表示
				DspTimeList(this.tabMain.SelectedIndex);
			}
		}

		/// <summary>
		/// 削除ボタンイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDel_Click(object sender, EventArgs e)
		{
			// DBのKEY時間
			string strKeyTime = this.dgvTimeList[this.tabMain.SelectedIndex].SelectedRows[0].Cells["KAISHI_TIME" + this.tabMain.SelectedIndex.ToString()].Value.ToString();
			// 削除
			if (_objCSchedule.DelKinmuDetail(targetType, targetId, this.tabMain.SelectedIndex, strKeyTime) <= 0)
			{
				// The grid is reloaded even when the delete fails, so it always reflects the
				// database.
				MessageBox.Show(this, "時間が削除できません", this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// リスト表示
			DspTimeList(this.tabMain.SelectedIndex);
			if (this.dgvTimeList[this.tabMain.SelectedIndex].Rows.Count == 0)
			{
				// データが残ってなければボタンを操作できないようにする
				btnDel[this.tabMain.SelectedIndex].Enabled = false;
				btnUpd[this.tabMain.SelectedIndex].Enabled = false;
			}
		}

		/// <summary>
		/// 勤務時間詳細情報設定
		/// </summary>
		/// <remarks></remarks>
		private bool setKinmuDetailInfo(ref KinmuDetailInfo info, bool blUpd)
		{
			// 初期化
			info.clear();
			// Each field is taken from the current tab's controls, so the detail always belongs to
			// the visible tab's date_type.
			info.target_type = Convert.ToByte(targetType);
			info.target_id = targetId;
			info.date_type = this.tabMain.SelectedIndex;
			// Times become four-digit 24-hour strings, e.g. 09:05 gives "0905", so they compare in
			// time order.
			info.kaishi_time = string.Format("{0:HHmm}", dtpStart[this.tabMain.SelectedIndex].Value);
			info.syuryo_time = string.Format("{0:HHmm}", dtpEnd[this.tabMain.SelectedIndex].Value);
			// The radio pair maps to round_kbn: the "match break times" button gives 0 and the
			// "leave as is" button gives 1. dgvTimeList_SelectionChanged reads the value back with
			// the same mapping.
			if (rdoTimeSetOn[this.tabMain.SelectedIndex].Checked)
			{
				// ON
                info.round_kbn = 0;
			}
			else
			{
				// OFF
                info.round_kbn = 1;
			}
			info.kinmu_kbn = (int)cmbShubetu[this.tabMain.SelectedIndex].SelectedValue;

			// The clash check runs on the raw times, before any past-midnight end is rewritten
			// below.
			if (!chkTimeRang2(info.kaishi_time, info.syuryo_time, blUpd))
			{
				return false;
			}

			// A start after the end means the range crosses midnight. For example, 22:00–05:00
			// gives "2200" > "0500"; after confirmation the end becomes "29" + "00" = "2900".
			if (info.kaishi_time.CompareTo(info.syuryo_time) > 0)
			{
				if (MessageBox.Show(this, "日跨りで登録されます。よろしいですか？", this.Text,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
						System.Windows.Forms.DialogResult.Cancel)
				{
					return false;						// 「いいえ」が選択された
				}
				info.syuryo_time = String.Format("{0:00}", Int32.Parse(info.syuryo_time.Substring(0, 2)) + 24) + info.syuryo_time.Substring(2, 2);
			}
			return true;
		}

		/// <summary>
		/// 種別変更イベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbShubetu_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cmb = (ComboBox)sender;
			// Kind index 0 presets rounding to on and any other kind to off. When a row is
			// selected this preset is later overridden by the stored ROUND_KBN.
			if (cmbShubetu[this.tabMain.SelectedIndex].SelectedIndex == 0)
			{
				rdoTimeSetOn[this.tabMain.SelectedIndex].Checked = true;
			}
			else
			{
				rdoTimeSetOff[this.tabMain.SelectedIndex].Checked = true;
			}
		}

		/// <summary>
		/// タブ変更イベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This also runs once from Load, because the event does not fire for the tab shown
			// first. It only disables the buttons; btnAdd_Click turns them back on.
			if (this.dgvTimeList[this.tabMain.SelectedIndex].Rows.Count == 0)
			{
				// データが残ってなければボタンを操作できないようにする
				btnDel[this.tabMain.SelectedIndex].Enabled = false;
				btnUpd[this.tabMain.SelectedIndex].Enabled = false;
			}
		}
		#endregion

		#region プライベートメソッド

		/// <summary>
		/// 勤務時間詳細グリッド表示
		/// </summary>
		/// <param name="date_type"></param>
		private void DspTimeList(int date_type)
		{
			// A new DataSet is bound on each call, so the grid is fully replaced and its selection
			// resets.
			DataSet ds = new DataSet();
			this._objCSchedule.GetKinmuDetailList(this.targetType, this.targetId, date_type, ref ds);
			this.dgvTimeList[date_type].DataSource = ds;
			// The table name must match the one GetKinmuDetailList fills, or the grid shows no
			// rows.
			this.dgvTimeList[date_type].DataMember = "GET_KINMU_DETAIL_LIST";
		}

		/// <summary>
		/// 行選択時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvTimeList_SelectionChanged(object sender, EventArgs e)
		{
			DataGridView dgv = (DataGridView)sender;
			if (dgv.SelectedRows.Count == 0)
			{
				return;
			}
			int intRow = dgv.CurrentCell.RowIndex;
			// The grid's position in dgvTimeList gives its tab, which is also the suffix of its
			// column names.
			int tab = Array.IndexOf(this.dgvTimeList, dgv);
			if (intRow < 0)
			{
				return;
			}
			// "KAISHI_TIME1" plus the grid's tab index names the visible columns
			// KAISHI_TIME10/KAISHI_TIME11. Their values are cast straight to DateTime, so these
			// columns must be bound to date-time data.
			if (dgv.Rows[intRow].Cells["KAISHI_TIME1" + tab.ToString()].Value != null)
			{
				dtpStart[tab].Value = (DateTime)dgv.Rows[intRow].Cells["KAISHI_TIME1" + tab.ToString()].Value;
			}
			if (dgv.Rows[intRow].Cells["SYURYO_TIME1" + tab.ToString()].Value != null)
			{
				dtpEnd[tab].Value = (DateTime)dgv.Rows[intRow].Cells["SYURYO_TIME1" + tab.ToString()].Value;
			}
			// The kind is set before the rounding flag because setting SelectedValue can fire
			// cmbShubetu_SelectedIndexChanged, which presets the radios; the stored ROUND_KBN
			// applied next then takes effect last.
			if (dgv.Rows[intRow].Cells["KINMU_KBN" + tab.ToString()].Value != null)
			{
				cmbShubetu[tab].SelectedValue = (int)dgv.Rows[intRow].Cells["KINMU_KBN" + tab.ToString()].Value;
			}
			if (dgv.Rows[intRow].Cells["ROUND_KBN" + tab.ToString()].Value != null)
			{
				if ((int)dgv.Rows[intRow].Cells["ROUND_KBN" + tab.ToString()].Value == 0)
				{
					rdoTimeSetOn[tab].Checked = true;
				}
				else
				{
					rdoTimeSetOff[tab].Checked = true;
				}
			}
		}

		/// <summary>
		/// 対象ステータス変更時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ucbTarget_Changed(object sender, EventArgs e)
		{
			// Register stays disabled, as set in the designer, until the target combo reports a
			// change.
			this.btnReg.Enabled = true;
			// Only when the edited profile itself is selected and its setting is on can the detail
			// tabs be edited.
			if (this.ucbTarget.getTargetSelectValue() == this.targetType)
			{
				// 設定変更時は自分自身の設定になっているのでデータのロール
				this.tabMain.Enabled = this.ucbTarget.getSettingSelectValue();
			}
			else
			{
				// 自分以外を選択時は画面を操作できないようにする
				this.tabMain.Enabled = false;
			}
		}

        /// <summary>
        /// 時間帯のかぶり確認
        /// </summary>
        /// <param name="kaishi_time"></param>
        /// <param name="syuryo_time"></param>
        /// <param name="blUpd"></param>
        /// <returns></returns>
		private bool chkTimeRang2(string kaishi_time, string syuryo_time, bool blUpd)
		{
			// A zero-length range, e.g. "0900" to "0900", is rejected before any row is compared.
			if (kaishi_time.CompareTo(syuryo_time) == 0)
			{
				MessageBox.Show(this, "時間の指定が正しくありません。", this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			// An empty grid has no CurrentCell, so the check returns here before reading it.
			if (dgvTimeList[this.tabMain.SelectedIndex].Rows.Count == 0)
			{
				// 時間データが無い場合はチェックを行わない
				return true;
			}
			// 現在の画面の種別
			string strShubetu = cmbShubetu[this.tabMain.SelectedIndex].Text;
			// 現在選択中の行
			int intRow = dgvTimeList[this.tabMain.SelectedIndex].CurrentCell.RowIndex;
			// 現在ループしている行
			int intTmp = 0;
			// blCheck is never reset, so the first clashing row ends the loop.
			bool blCheck = false;
			foreach (DataGridViewRow dgvRow in dgvTimeList[this.tabMain.SelectedIndex].Rows)
			{
				// DBからデータを取ってくる
				string strStartTime = ((DateTime)dgvRow.Cells["KAISHI_TIME1" + this.tabMain.SelectedIndex.ToString()].Value).ToString("HHmm");
				string strEndTime = ((DateTime)dgvRow.Cells["SYURYO_TIME1" + this.tabMain.SelectedIndex.ToString()].Value).ToString("HHmm");

				// Copies hold the split parts of ranges that cross midnight. For a row
				// 22:00–05:00, the evening part is strStartTime–strEndTime2 ("2200"–"2400") and
				// the morning part is strStartTime3–strEndTime3 ("0000"–"0500"). Ranges that do
				// not cross midnight keep their own times.
				string strEndTime2 = strEndTime;
				string strStartTime3 = strStartTime;
				string strEndTime3 = strEndTime;
				string strEndTime4 = syuryo_time;
				string strEndTime5 = syuryo_time;
				string strEndTime6 = kaishi_time;
				string strShubetu2 = dgvRow.Cells["KINMU_NAME" + this.tabMain.SelectedIndex.ToString()].Value.ToString();
				bool blOverMidnight = false;
				if (strEndTime.CompareTo(strStartTime) < 0)
				{
					blOverMidnight = true;


					// A row ending exactly at midnight has an empty morning part, "0000"–"0000".
					if (strEndTime == "0000")
					{
						strEndTime2 = "2400";
						strStartTime3 = "0000"; //開始時間
						strEndTime3 = "0000";//              終了時間
					}
					else
					{
						strEndTime2 = "2400";
						strStartTime3 = "0000";
					}
				}
    
                // The new range is split the same way. For 23:00–02:00, the evening part is
                // kaishi_time–strEndTime4 ("2300"–"2400") and the morning part is
                // strEndTime6–strEndTime5 ("0000"–"0200").
                if (syuryo_time.CompareTo(kaishi_time) < 0)
				{
					blOverMidnight = true;
					if (syuryo_time == "0000")
					{
						strEndTime4 = "2400";
						strEndTime5 = "0000";
					}
					else
					{
						strEndTime4 = "2400";
						strEndTime6 = "0000";
					}
				}

				// Update and add use the same tests; update only skips the row at the current grid
				// position, which is the row being edited.
				if (blUpd)
				{
					// A range that overlaps the row always clashes. Shared endpoints clash only
					// when the kind names match. For example, with a row 09:00–12:00, a new
					// 11:00–13:00 clashes, but 12:00–13:00 only shares "1200" and is blocked just
					// for the same kind.
					if ((strStartTime.CompareTo(kaishi_time) <= 0 && strEndTime2.CompareTo(kaishi_time) > 0) ||
						(strStartTime.CompareTo(strEndTime4) < 0 && strEndTime2.CompareTo(strEndTime4) >= 0))
					{
						// 勤務時間帯指定時間の間にデータがある場合は×
						if (intRow != intTmp)
						{
							blCheck = true;
						}
					}
					else if (strStartTime.CompareTo(kaishi_time) == 0 || strEndTime2.CompareTo(kaishi_time) == 0 ||
						strStartTime.CompareTo(strEndTime4) == 0 || strEndTime2.CompareTo(strEndTime4) == 0)
					{
						// 開始時間か終了時間がかぶっている場合は同じ種別ならば×
						if (intRow != intTmp && strShubetu2 == strShubetu)
						{
							blCheck = true;
						}
					}
					else if (strStartTime.CompareTo(kaishi_time) > 0 && strEndTime2.CompareTo(strEndTime4) < 0)
					{
						if (intRow != intTmp)
						{
							blCheck = true;
						}
					}
					// The morning parts are compared only when either range crosses midnight. For
					// example, row 01:00–03:00 against new 23:00–02:00: "0100" < "0200" and "0300"
					// >= "0200" gives a clash.
					if (blOverMidnight)
					{
						if ((strStartTime3.CompareTo(strEndTime6) <= 0 && strEndTime3.CompareTo(strEndTime6) > 0) ||
							(strStartTime3.CompareTo(strEndTime5) < 0 && strEndTime3.CompareTo(strEndTime5) >= 0))
						{
							// 終了時間をかぶっている場合
							if (intRow != intTmp)
							{
								blCheck = true;
							}
						}
					}
					if (blOverMidnight)
					{
						// 開始時間か終了時間がかぶっている場合は同じ種別ならば×
						if (strStartTime3.CompareTo(strEndTime6) == 0 || strEndTime3.CompareTo(strEndTime6) == 0 ||
							strStartTime3.CompareTo(strEndTime5) == 0 || strEndTime3.CompareTo(strEndTime5) == 0)
						{
							if (intRow != intTmp && strShubetu2 == strShubetu)
							{
								blCheck = true;
							}
						}
					}
					if (blOverMidnight)
					{
						// 開始時間と終了時間をかぶっている場合
						if (strStartTime3.CompareTo(strEndTime6) > 0 && strEndTime2.CompareTo(strEndTime5) < 0)
						{
							if (intRow != intTmp)
							{
								blCheck = true;
							}
						}
					}
				}
				else
				{
					// These are the same tests as the update branch, without skipping the selected
					// row, since a new row replaces nothing.
					if ((strStartTime.CompareTo(kaishi_time) <= 0 && strEndTime2.CompareTo(kaishi_time) > 0) ||
						(strStartTime.CompareTo(strEndTime4) < 0 && strEndTime2.CompareTo(strEndTime4) >= 0))
					{
						// 勤務時間帯指定時間の間にデータがある場合は×
						blCheck = true;
					}
					else if (strStartTime.CompareTo(kaishi_time) == 0 || strEndTime2.CompareTo(kaishi_time) == 0 ||
						strStartTime.CompareTo(strEndTime4) == 0 || strEndTime2.CompareTo(strEndTime4) == 0)
					{
						// 開始時間か終了時間がかぶっている場合は同じ種別ならば×
						if (strShubetu2 == strShubetu)
						{
							blCheck = true;
						}
					}
					else if (strStartTime.CompareTo(kaishi_time) > 0 && strEndTime2.CompareTo(strEndTime4) < 0)
					{
						blCheck = true;
					}
					if (blOverMidnight)
					{
						if ((strStartTime3.CompareTo(strEndTime6) <= 0 && strEndTime3.CompareTo(strEndTime6) > 0) ||
							(strStartTime3.CompareTo(strEndTime5) < 0 && strEndTime3.CompareTo(strEndTime5) >= 0))
						{
							blCheck = true;
						}
					}
					if (blOverMidnight)
					{
						if (strStartTime3.CompareTo(strEndTime6) == 0 || strEndTime3.CompareTo(strEndTime6) == 0 ||
							strStartTime3.CompareTo(strEndTime5) == 0 || strEndTime3.CompareTo(strEndTime5) == 0)
						{
							if (strShubetu2 == strShubetu)
							{
								blCheck = true;
							}
						}
					}
					// This catches a row lying wholly inside the new range's morning part.
					if (blOverMidnight && strStartTime3.CompareTo(strEndTime6) > 0 && strEndTime2.CompareTo(strEndTime5) < 0)
					{
						blCheck = true;
					}
				}
				if (blCheck)
				{
					break;
				}
				// intTmp counts grid rows in display order so it can be matched against the
				// selected row index.
				intTmp++;
			}
			if (blCheck)
			{
				MessageBox.Show(this, "時間が重複しています", this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		#endregion



	}
}
