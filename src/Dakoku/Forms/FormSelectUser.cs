/*
 * Shows users of one type in a grid and, according to the screen-type flags given to the
 * constructor, lets the operator reorder them, open their edit screen, delete, permanently erase
 * or restore them, or pick one to open a follow-on screen. The constructor loads the grid through
 * DisplayUserList and shows only the buttons for the chosen mode. listSelectionChanged then
 * enables those buttons from the selected row's position and its DEL_FG flag. Handlers that change
 * data reload the grid afterwards and record success in _retCode, which FormClosing hands back to
 * the caller as the dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Com;

namespace jp.dip.pellara.Dakoku.Forms
{
	/// <summary>
	/// ユーザー選択画面処理
	/// </summary>
	public class FormSelectUser : SubFormBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnDn;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnSel;
		private System.Windows.Forms.DataGridView dgvUserList;
		private System.Windows.Forms.Button btnErase;
		private System.Windows.Forms.Button btnReturn;
		private System.Windows.Forms.DataGridViewTextBoxColumn USER_ID;
		private System.Windows.Forms.DataGridViewTextBoxColumn ORDERID;
		private System.Windows.Forms.DataGridViewTextBoxColumn USER_NAME;
		private System.Windows.Forms.DataGridViewTextBoxColumn DEL_FG;

		/// <summary>
		/// Starts as Cancel and is only ever set to OK, never back, so one successful change
		/// anywhere in the session makes the whole dialog return OK.
		/// </summary>
		DialogResult _retCode = DialogResult.Cancel;

		public FormSelectUser(int screenType) : base(screenType)
		{
			// Must run before DisplayUserList, because the grid and its bound columns are created
			// here.
			InitializeComponent();

			// ユーザー一覧表示
			DisplayUserList();

			// 画面によってボタン表示設定
			if (DakokuCom.chkType(_ScreenType, (int)DakokuCom.Screen_Type.PARAM_UPD))
			{
				// Buttons share positions on the form (Up with Select, Down with Erase, Update
				// with Return), so each mode makes only one button of each pair visible. The
				// checks run in order UPD, DEL, SEL and the first match wins; if none matches, the
				// designer settings stay and every button remains visible.
				this.Text = "ユーザー更新";
				btnUp.Visible = true;
				btnDn.Visible = true;
				btnSel.Visible = false;
				btnUpdate.Visible = true;
				btnDel.Visible = false;
				btnErase.Visible = false;
				btnReturn.Visible = false;
			}
			else if (DakokuCom.chkType(_ScreenType, (int)DakokuCom.Screen_Type.PARAM_DEL))
			{
				this.Text = "ユーザー削除";
				btnUp.Visible = false;
				btnDn.Visible = false;
				btnSel.Visible = false;
				btnUpdate.Visible = false;
				btnDel.Visible = true;
				btnErase.Visible = true;
				btnReturn.Visible = true;
			}
			else if (DakokuCom.chkType(_ScreenType, (int)DakokuCom.Screen_Type.PARAM_SEL))
			{
				this.Text = "ユーザー選択";
				btnUp.Visible = false;
				btnDn.Visible = false;
				btnSel.Visible = true;
				btnUpdate.Visible = false;
				btnDel.Visible = false;
				btnErase.Visible = false;
				btnReturn.Visible = false;
			}
		}

		private void FormSelectUser_Load(object sender, EventArgs e)
		{
			// Drops the row selection the grid makes when it is bound, so no action button is
			// active until the operator picks a row; Erase and Return already start disabled in
			// the designer.
			dgvUserList.ClearSelection();

			btnUp.Enabled = false;
			btnDn.Enabled = false;
			btnSel.Enabled = false;
			btnUpdate.Enabled = false;
			btnDel.Enabled = false;
		}

		// ユーザー一覧表示
		private void DisplayUserList()
		{
			CUserInfo objUserInfo = new CUserInfo();
			DataSet objUserDs = new DataSet();
			int userType = 0;

			// If neither user-type flag is set, userType stays 0 and is passed on as is.
			if (DakokuCom.chkType(_ScreenType, (int)DakokuCom.Screen_Type.PARAM_USER_USER))
			{
				userType = (int)DakokuCom.USER_TYPE.USER_TYPE_USER;
			}
			else if (DakokuCom.chkType(_ScreenType, (int)DakokuCom.Screen_Type.PARAM_USER_SV))
			{
				userType = (int)DakokuCom.USER_TYPE.USER_TYPE_SUPERVISOR;
			}
			// Only the delete mode passes true here; the rows with DEL_FG set are the ones the
			// Erase and Return buttons act on, and those buttons are shown only in that mode.
			if (DakokuCom.chkType(_ScreenType, (int)DakokuCom.Screen_Type.PARAM_DEL))
			{
				objUserInfo.GetUserList(userType, true, ref objUserDs);
			}
			else
			{
				objUserInfo.GetUserList(userType, false, ref objUserDs);
			}
			// Rebinding replaces the rows, so handlers that need a particular row selected after a
			// reload select it again themselves.
			dgvUserList.DataSource = objUserDs.Tables["GET_USER_LIST"];
		}

		private void dgvUserList_SelectionChanged(object sender, EventArgs e)
		{
			DataGridView dataGridView = (DataGridView)sender;

			// -1 tells listSelectionChanged to read the row from the current cell.
			listSelectionChanged((DataGridView)sender, -1);
		}

		/// <summary>
		/// select_index -1 means take the row from CurrentCell; any other value is used as given,
		/// which the reorder handlers need right after reloading the grid. With 4 rows: index 0
		/// gives Up off and Down on, index 3 gives Up on and Down off, index 1 or 2 enables both,
		/// and a single row disables both.
		/// </summary>
		private void listSelectionChanged(DataGridView dataGridView, int select_index)
		{
			int index;
			if (select_index == -1)
			{
				index = dataGridView.CurrentCell == null ? -1 : dataGridView.CurrentCell.RowIndex;
			}
			else
			{
				index = select_index;
			}
			// With no row there is nothing to act on, so the method returns before touching
			// Select, Update, Delete, Erase or Return.
			if (index < 0)
			{
				btnUp.Enabled = false;
				btnDn.Enabled = true;
				return;
			}
			if (dataGridView.RowCount == 1)
			{
				btnUp.Enabled = false;
				btnDn.Enabled = false;
			}
			else if (index == 0)
			{
				btnUp.Enabled = false;
				btnDn.Enabled = true;
			}
			else if (index == dataGridView.Rows.Count - 1)
			{
				btnUp.Enabled = true;
				btnDn.Enabled = false;
			}
			else
			{
				btnUp.Enabled = true;
				btnDn.Enabled = true;
			}
			btnSel.Enabled = true;
			btnUpdate.Enabled = true;

			// DEL_FG must hold a boolean in every row, or this cast throws. A flagged row can only
			// be erased or restored; an unflagged row can only be deleted.
			if ((bool)(dataGridView.Rows[index].Cells["DEL_FG"].Value))
			{
				btnDel.Enabled = false;
				btnErase.Enabled = true;
				btnReturn.Enabled = true;
			}
			else
			{
				btnDel.Enabled = true;
				btnErase.Enabled = false;
				btnReturn.Enabled = false;
			}
		}

		private void btnUp_Click(object sender, EventArgs e)
		{
			CLicenseInfo objLicenseInfo = new CLicenseInfo();
			// The license check and the machine date check both come before any write, so a
			// failure of either leaves the order unchanged.
			if (objLicenseInfo.ChkLicense("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI") <= 0)
			{
				objLicenseInfo.DispHelp("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI", "ユーザーソート機能");
				return;
			}

			CDakokuInfo objDakokuInfo = new CDakokuInfo();
			if (!objDakokuInfo.ChkRegistDate())
			{
				MessageBox.Show(this, "このマシンの日付が不正です", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			CUserInfo objUserInfo = new CUserInfo();
			// MultiSelect is off, so there is at most one selected row; Up is enabled only when
			// the index is above 0, so the row at index-1 exists.
			int index = dgvUserList.SelectedRows[0].Index;
			// Swaps the ORDERID values of the two rows. Both values are read from the grid before
			// the reload. Example: the selected row has 30 and the row above has 20, so the
			// selected user gets 20 and the other user gets 30.
			objUserInfo.UpdUserOrderID((int)dgvUserList.Rows[index].Cells["USER_ID"].Value, (int)dgvUserList.Rows[index-1].Cells["ORDERID"].Value);
			objUserInfo.UpdUserOrderID((int)dgvUserList.Rows[index-1].Cells["USER_ID"].Value, (int)dgvUserList.Rows[index].Cells["ORDERID"].Value);

			DisplayUserList();

			// After the reload, the moved user is selected again at index-1, and that index is
			// passed on explicitly so the buttons match the new position.
			dgvUserList.CurrentCell = dgvUserList.Rows[index - 1].Cells["USER_NAME"];
			dgvUserList.Rows[index - 1].Selected = true;
			listSelectionChanged(dgvUserList, (index - 1));

			_retCode = DialogResult.OK;
		}

		private void btnDn_Click(object sender, EventArgs e)
		{
			CLicenseInfo objLicenseInfo = new CLicenseInfo();
			if (objLicenseInfo.ChkLicense("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI") <= 0)
			{
				objLicenseInfo.DispHelp("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI", "ユーザーソート機能");
				return;
			}

			CDakokuInfo objDakokuInfo = new CDakokuInfo();
			if (!objDakokuInfo.ChkRegistDate())
			{
				MessageBox.Show(this, "このマシンの日付が不正です", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			
			CUserInfo objUserInfo = new CUserInfo();
			// Down is enabled only when the row is not the last one, so index+1 exists; the swap
			// works as in btnUp_Click but with the row below.
			int index = dgvUserList.SelectedRows[0].Index;
			objUserInfo.UpdUserOrderID((int)dgvUserList.Rows[index].Cells["USER_ID"].Value, (int)dgvUserList.Rows[index + 1].Cells["ORDERID"].Value);
			objUserInfo.UpdUserOrderID((int)dgvUserList.Rows[index + 1].Cells["USER_ID"].Value, (int)dgvUserList.Rows[index].Cells["ORDERID"].Value);

			DisplayUserList();

			dgvUserList.CurrentCell = dgvUserList.Rows[index + 1].Cells["USER_NAME"];
			dgvUserList.Rows[index + 1].Selected = true;
			listSelectionChanged(dgvUserList, (index + 1));

			_retCode = DialogResult.OK;
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			int index = dgvUserList.CurrentCell.RowIndex;
			int userId = (int)dgvUserList.Rows[index].Cells["USER_ID"].Value;

			// Unlike DisplayUserList, this holds the Screen_Type user flag, not a USER_TYPE value.
			// It defaults to PARAM_USER_USER and is combined with PARAM_UPD to open FormAddUser in
			// update mode.
			int userType = (int)DakokuCom.Screen_Type.PARAM_USER_USER;
			if (DakokuCom.chkType(_ScreenType, (int)DakokuCom.Screen_Type.PARAM_USER_USER))
			{
				userType = (int)DakokuCom.Screen_Type.PARAM_USER_USER;
			}
			else if (DakokuCom.chkType(_ScreenType, (int)DakokuCom.Screen_Type.PARAM_USER_SV))
			{
				userType = (int)DakokuCom.Screen_Type.PARAM_USER_SV;
			}

			// 更新画面遷移
			CUserInfo objUserInfo = new CUserInfo();
			FormAddUser objFormAddUser = new FormAddUser(userType | (int)DakokuCom.Screen_Type.PARAM_UPD);
			objFormAddUser.userId = userId;
			DialogResult res = objFormAddUser.ShowDialog(this);
			// The child form is disposed after its result has been read, and the list is reloaded
			// whatever that result was, since edits may change names or order.
			objFormAddUser.Dispose();
			if (res == DialogResult.OK)
			{
				_retCode = res;
			}
			DisplayUserList();
		}

		private void btnSel_Click(object sender, EventArgs e)
		{
			int index = dgvUserList.CurrentCell.RowIndex;
			int userId = (int)dgvUserList.Rows[index].Cells["USER_ID"].Value;

			// NextScreen decides which screen opens for the chosen user; any other value makes
			// this button do nothing.
			if (NextScreen == (int)DakokuCom.SUB_SCREEN_OPEN.OPEN_SUB_SCREEN_SHUDOU)
			{
				// 手動処理一覧画面遷移
				CUserInfo objUserInfo = new CUserInfo();
				FormShudou objFormShudou = new FormShudou(17);
				objFormShudou.userId = userId;
				DialogResult res = objFormShudou.ShowDialog(this);
				objFormShudou.Dispose();
				if (res == DialogResult.OK)
				{
					_retCode = res;
					return;
				}
			}
			else if (NextScreen == (int)DakokuCom.SUB_SCREEN_OPEN.OPEN_SUB_SCREEN_DAKOKU_EDIT)
			{
				// 打刻編集画面遷移
				CUserInfo objUserInfo = new CUserInfo();
				// The edit screen is always opened with the user flag and update mode, whatever
				// user type this form lists.
				FormDakokuEdit objFormDakokuEdit = new FormDakokuEdit((int)DakokuCom.Screen_Type.PARAM_USER_USER | (int)DakokuCom.Screen_Type.PARAM_UPD);
				objFormDakokuEdit.userId = userId;
				DialogResult res = objFormDakokuEdit.ShowDialog(this);
				objFormDakokuEdit.Dispose();
				if (res == DialogResult.OK)
				{
					_retCode = res;
				}
			}
		}

		private void btnDel_Click(object sender, EventArgs e)
		{
			int index = dgvUserList.CurrentCell.RowIndex;
			int userId = (int)dgvUserList.Rows[index].Cells["USER_ID"].Value;

			// Nothing is changed unless the operator confirms.
			if (MessageBox.Show(this, "削除しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}
			CUserInfo objUserInfo = new CUserInfo();
			// Passes true here, whereas btnErase_Click passes false to the same call.
			if (objUserInfo.DelUser(userId, true))
			{
				MessageBox.Show(this, "削除しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				_retCode = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(this, "ユーザー削除に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if (dgvUserList.Rows.Count < 2)
			{
				btnUp.Enabled = false;
				btnDn.Enabled = false;
			}

			DisplayUserList();
		}

		private void btnErase_Click(object sender, EventArgs e)
		{
			if(MessageBox.Show(this, "ユーザー情報を完全に破棄しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}
			int index = dgvUserList.CurrentCell.RowIndex;
			int userId = (int)dgvUserList.Rows[index].Cells["USER_ID"].Value;

			bool res = true;
			CUserInfo objUserInfo = new CUserInfo();

			// プロフィール情報削除
			CProfile objProfile = new CProfile();
			// Erasing runs in a fixed order: profile, basic work data, shifts, weekly holidays,
			// time stamps, and the user record last. A negative return, or false from DelUser,
			// marks failure, and every later step is then skipped because each test begins with
			// res.
			if (objProfile.Delete((int)DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, userId) < 0)
			{
				res = false;
			}
			// 勤務基本情報削除
			CSchedule objSchedule = new CSchedule();
			if (res && objSchedule.DelKinmuBase((int)DakokuCom.KINMUBASE_TYPE.KINMUBASE_TYPE_PERSONAL, userId) < 0)
			{
				res = false;
			}
			// シフト情報削除
			CShift objShift = new CShift();
			if (res && objShift.DeleteAll(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, userId) < 0)
			{
				res = false;
			}
			// 週祝日情報削除
			CWeekHoliday objWeekHoliday = new CWeekHoliday();
			if (res && objWeekHoliday.Delete(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, userId) < 0)
			{
				res = false;
			}
			// 打刻情報削除
			CDakokuInfo objDakokuInfo = new CDakokuInfo();
			if (res && objDakokuInfo.EraseDakokuAll(userId) < 0)
			{
				res = false;
			}
			if (res && !objUserInfo.DelUser(userId, false))
			{
				res = false;
			}

			if (res == true)
			{
				MessageBox.Show(this, "破棄しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				_retCode = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(this, "ユーザー破棄に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if (dgvUserList.Rows.Count < 2)
			{
				btnUp.Enabled = false;
				btnDn.Enabled = false;
			}

			// After the reload, the selection is cleared and the buttons that act on one row are
			// disabled, so none of them can act on the erased row.
			DisplayUserList();
			dgvUserList.ClearSelection();
			btnDel.Enabled = false;
			btnErase.Enabled = false;
			btnReturn.Enabled = false;
		}

		private void btnReturn_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, "ユーザーを元に戻しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}
			int index = dgvUserList.CurrentCell.RowIndex;
			int userId = (int)dgvUserList.Rows[index].Cells["USER_ID"].Value;

			CUserInfo objUserInfo = new CUserInfo();
			// Restores the selected user. Whether it succeeds or fails, the list is reloaded so
			// each row shows its current DEL_FG state.
			if (objUserInfo.ReturnUser(userId))
			{
				MessageBox.Show(this, "ユーザーを元に戻しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				_retCode = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(this, "ユーザー復帰に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			DisplayUserList();
		}

		private void btnEnd_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void dgvUserList_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			DataGridView dataGridView = (DataGridView)sender;
			// Removes the focus rectangle from every row. Rows with DEL_FG set are painted pink,
			// and red while selected, so flagged users stand out.
			e.PaintParts &= ~DataGridViewPaintParts.Focus;

			if ((bool)(dataGridView.Rows[e.RowIndex].Cells["DEL_FG"].Value))
			{
				dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Pink;
				dataGridView.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.Red;
			}
		}

		private void FormSelectUser_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs however the form closes, so the caller's ShowDialog returns _retCode: OK only
			// if some change succeeded during the session, otherwise Cancel.
			this.DialogResult = _retCode;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Releases the components created for the designer, then lets the base form release
			// the rest.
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
			System.Windows.Forms.Button btnEnd;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnReturn = new System.Windows.Forms.Button();
			this.btnDn = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnSel = new System.Windows.Forms.Button();
			this.dgvUserList = new System.Windows.Forms.DataGridView();
			this.USER_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ORDERID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.USER_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DEL_FG = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnErase = new System.Windows.Forms.Button();
			btnEnd = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvUserList)).BeginInit();
			this.SuspendLayout();
			// 
			// btnEnd
			// 
			btnEnd.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			btnEnd.Location = new System.Drawing.Point(448, 269);
			btnEnd.Name = "btnEnd";
			btnEnd.Size = new System.Drawing.Size(75, 30);
			btnEnd.TabIndex = 5;
			btnEnd.Text = "終了";
			btnEnd.UseVisualStyleBackColor = true;
			btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			// 
			// btnReturn
			// 
			this.btnReturn.Enabled = false;
			this.btnReturn.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnReturn.Location = new System.Drawing.Point(448, 85);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.Size = new System.Drawing.Size(75, 30);
			this.btnReturn.TabIndex = 4;
			this.btnReturn.Text = "復帰";
			this.btnReturn.UseVisualStyleBackColor = true;
			this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
			// 
			// btnDn
			// 
			this.btnDn.Enabled = false;
			this.btnDn.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnDn.Location = new System.Drawing.Point(448, 49);
			this.btnDn.Name = "btnDn";
			this.btnDn.Size = new System.Drawing.Size(75, 30);
			this.btnDn.TabIndex = 1;
			this.btnDn.Text = "▼";
			this.btnDn.UseVisualStyleBackColor = true;
			this.btnDn.Click += new System.EventHandler(this.btnDn_Click);
			// 
			// btnUp
			// 
			this.btnUp.Enabled = false;
			this.btnUp.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnUp.Location = new System.Drawing.Point(448, 13);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(75, 30);
			this.btnUp.TabIndex = 0;
			this.btnUp.Text = "▲";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnUpdate.Location = new System.Drawing.Point(448, 85);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 30);
			this.btnUpdate.TabIndex = 10;
			this.btnUpdate.Text = "更新";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnDel
			// 
			this.btnDel.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnDel.Location = new System.Drawing.Point(448, 12);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(75, 30);
			this.btnDel.TabIndex = 14;
			this.btnDel.Text = "削除";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnSel
			// 
			this.btnSel.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnSel.Location = new System.Drawing.Point(448, 13);
			this.btnSel.Name = "btnSel";
			this.btnSel.Size = new System.Drawing.Size(75, 30);
			this.btnSel.TabIndex = 2;
			this.btnSel.Text = "選択";
			this.btnSel.UseVisualStyleBackColor = true;
			this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
			// 
			// dgvUserList
			// 
			this.dgvUserList.AllowUserToAddRows = false;
			this.dgvUserList.AllowUserToDeleteRows = false;
			this.dgvUserList.AllowUserToResizeColumns = false;
			this.dgvUserList.AllowUserToResizeRows = false;
			this.dgvUserList.BackgroundColor = System.Drawing.Color.White;
			this.dgvUserList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dgvUserList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dgvUserList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvUserList.ColumnHeadersVisible = false;
			this.dgvUserList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.USER_ID,
            this.ORDERID,
            this.USER_NAME,
            this.DEL_FG});
			this.dgvUserList.Location = new System.Drawing.Point(13, 13);
			this.dgvUserList.MultiSelect = false;
			this.dgvUserList.Name = "dgvUserList";
			this.dgvUserList.ReadOnly = true;
			this.dgvUserList.RowHeadersVisible = false;
			this.dgvUserList.RowTemplate.Height = 25;
			this.dgvUserList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvUserList.Size = new System.Drawing.Size(429, 249);
			this.dgvUserList.StandardTab = true;
			this.dgvUserList.TabIndex = 1;
			this.dgvUserList.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvUserList_RowPrePaint);
			this.dgvUserList.SelectionChanged += new System.EventHandler(this.dgvUserList_SelectionChanged);
			// 
			// USER_ID
			// 
			this.USER_ID.DataPropertyName = "USER_ID";
			this.USER_ID.HeaderText = "USER_ID";
			this.USER_ID.Name = "USER_ID";
			this.USER_ID.ReadOnly = true;
			this.USER_ID.Visible = false;
			// 
			// ORDERID
			// 
			this.ORDERID.DataPropertyName = "ORDERID";
			this.ORDERID.HeaderText = "ORDERID";
			this.ORDERID.Name = "ORDERID";
			this.ORDERID.ReadOnly = true;
			this.ORDERID.Visible = false;
			// 
			// USER_NAME
			// 
			this.USER_NAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.USER_NAME.DataPropertyName = "USER_NAME";
			dataGridViewCellStyle.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.USER_NAME.DefaultCellStyle = dataGridViewCellStyle;
			this.USER_NAME.HeaderText = "USER_NAME";
			this.USER_NAME.Name = "USER_NAME";
			this.USER_NAME.ReadOnly = true;
			// 
			// DEL_FG
			// 
			this.DEL_FG.DataPropertyName = "DEL_FG";
			this.DEL_FG.HeaderText = "DEL_FG";
			this.DEL_FG.Name = "DEL_FG";
			this.DEL_FG.ReadOnly = true;
			this.DEL_FG.Visible = false;
			// 
			// btnErase
			// 
			this.btnErase.Enabled = false;
			this.btnErase.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnErase.Location = new System.Drawing.Point(448, 49);
			this.btnErase.Name = "btnErase";
			this.btnErase.Size = new System.Drawing.Size(75, 30);
			this.btnErase.TabIndex = 3;
			this.btnErase.Text = "破棄";
			this.btnErase.UseVisualStyleBackColor = true;
			this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
			// 
			// FormSelectUser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(528, 308);
			this.Controls.Add(this.btnReturn);
			this.Controls.Add(this.btnErase);
			this.Controls.Add(this.dgvUserList);
			this.Controls.Add(this.btnSel);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnDn);
			this.Controls.Add(btnEnd);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnUpdate);
			this.Name = "FormSelectUser";
			this.Text = "FormUpdUser";
			this.Load += new System.EventHandler(this.FormSelectUser_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSelectUser_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dgvUserList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
