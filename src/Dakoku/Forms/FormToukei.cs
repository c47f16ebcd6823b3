/*
 * Maintains the list of statistics shown on the main screen. Each entry is keyed by a target id (0
 * for the whole) and a statistic type, and carries a display flag and an order. Every add, toggle
 * and delete writes through CDbConfig and then reloads the grid from the database. _changed
 * records whether any write reported a row, and the close button turns that into OK or Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.ExControl;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 統計設定画面（メイン画面に表示する統計の一覧）
    /// </summary>
    public class FormToukei : SubFormBase
    {
        private DataGridView dgvToukei;
        private DataGridViewTextBoxColumn TARGET_NAME;
        private DataGridViewTextBoxColumn TOUKEI_NAME;
        private DataGridViewCheckBoxColumn YUKO_FG;
        private ExMeisyoCombo cmbToukei;
        private CheckBox chkAll;
        private ExSoshikiCombo cmbSoshiki;
        private Button btnAdd;
        private Button btnDsp;
        private Button btnDel;
        private Button btnClose;

        /// <summary>
        /// 統計の設定へのアクセス
        /// </summary>
        private CDbConfig _conf = new CDbConfig();

        /// <summary>
        /// 一覧を変更したか
        /// </summary>
        private bool _changed = false;

        /// <summary>
        /// 画面区分を指定して画面を作成する
        /// </summary>
        /// <param name="screenType">画面区分</param>
        public FormToukei(int screenType) : base(screenType)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面ロード：統計の種類と組織、一覧を表示する
        /// </summary>
        private void FormToukei_Load(object sender, EventArgs e)
        {
            cmbToukei.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_TOUKEI);
            cmbSoshiki.setSoshiki(true);
            DisplayList();
        }

        /// <summary>
        /// 統計の一覧を表示する
        /// </summary>
        private void DisplayList()
        {
            DataSet ds = new DataSet();
            _conf.GetToukeiLst(ref ds);
            // The grid is rebound to a freshly read table after each write, so the rows reflect
            // stored data rather than in-memory edits.
            dgvToukei.DataSource = ds.Tables["GET_TOUKEI_LST"];
        }

        /// <summary>
        /// 選択されている統計（なければ null）
        /// </summary>
        private DataRow SelectedRow()
        {
            if (dgvToukei.CurrentRow == null)
            {
                return null;
            }
            // The grid is bound to a DataTable, so each bound item is a DataRowView whose Row also
            // carries the undisplayed TARGET_ID, TOUKEI_TYPE and ORDERID columns.
            return ((DataRowView)dgvToukei.CurrentRow.DataBoundItem).Row;
        }

        /// <summary>
        /// 全体のチェック：外すと組織を選べる
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            cmbSoshiki.Enabled = !chkAll.Checked;
        }

        /// <summary>
        /// 追加ボタン：全体か組織の統計を一覧の最後に追加する
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Target 0 stands for the whole; an organisation id is used only when the whole box is
            // unchecked and an organisation is selected.
            int target_id = 0;
            if (!chkAll.Checked && cmbSoshiki.SelectedValue != null)
            {
                target_id = (int)cmbSoshiki.SelectedValue;
            }
            int toukei_type = (int)cmbToukei.SelectedValue;
            DataSet ds = new DataSet();
            // A count above zero means this target already has this statistic, so the duplicate is
            // refused.
            if (_conf.GetToukei(target_id, toukei_type, ref ds) > 0)
            {
                MessageBox.Show(this, "同じ統計が既に登録されています。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // New rows go after the highest ORDERID: orders 1 and 3 give 4, and an empty list
            // gives 1.
            int order = 1;
            foreach (DataRow dr in ((DataTable)dgvToukei.DataSource).Rows)
            {
                order = Math.Max(order, (int)dr["ORDERID"] + 1);
            }
            if (_conf.SetToukeiLst(target_id, toukei_type, order) > 0)
            {
                _changed = true;
            }
            DisplayList();
        }

        /// <summary>
        /// 表示切替ボタン：選択した統計の表示・非表示を切り替える
        /// </summary>
        private void btnDsp_Click(object sender, EventArgs e)
        {
            DataRow dr = SelectedRow();
            if (dr == null)
            {
                return;
            }
            int target_id = (int)dr["TARGET_ID"];
            int toukei_type = (int)dr["TOUKEI_TYPE"];
            // Passes the row's own target, type and order back unchanged, with only YUKO_FG
            // inverted (true becomes false, false becomes true).
            if (_conf.UpdToukeiLst(target_id, toukei_type, !(bool)dr["YUKO_FG"], (int)dr["ORDERID"], target_id, toukei_type) > 0)
            {
                _changed = true;
            }
            DisplayList();
        }

        /// <summary>
        /// 削除ボタン：選択した統計を削除する
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            DataRow dr = SelectedRow();
            if (dr == null)
            {
                return;
            }
            if (_conf.DelToukei((int)dr["TARGET_ID"], (int)dr["TOUKEI_TYPE"]) > 0)
            {
                _changed = true;
            }
            DisplayList();
        }

        /// <summary>
        /// 終了ボタン：一覧を変更していれば OK を返す
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form; OK means at least one write affected a
            // row.
            if (_changed)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// The grid is read-only and shows only three bound columns, so the display flag changes
        /// only through the toggle button. The whole box starts checked and the organisation combo
        /// starts disabled, which matches the checkbox handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvToukei = new System.Windows.Forms.DataGridView();
            this.TARGET_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TOUKEI_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.YUKO_FG = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmbToukei = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.cmbSoshiki = new jp.dip.pellara.Dakoku.ExControl.ExSoshikiCombo();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDsp = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvToukei)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvToukei
            // 
            this.dgvToukei.AllowUserToAddRows = false;
            this.dgvToukei.AutoGenerateColumns = false;
            this.dgvToukei.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TARGET_NAME,
            this.TOUKEI_NAME,
            this.YUKO_FG});
            this.dgvToukei.Location = new System.Drawing.Point(12, 12);
            this.dgvToukei.MultiSelect = false;
            this.dgvToukei.Name = "dgvToukei";
            this.dgvToukei.ReadOnly = true;
            this.dgvToukei.RowHeadersVisible = false;
            this.dgvToukei.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvToukei.Size = new System.Drawing.Size(420, 200);
            this.dgvToukei.TabIndex = 0;
            // 
            // TARGET_NAME
            // 
            this.TARGET_NAME.DataPropertyName = "TARGET_NAME";
            this.TARGET_NAME.HeaderText = "対象";
            this.TARGET_NAME.Name = "TARGET_NAME";
            this.TARGET_NAME.Width = 160;
            // 
            // TOUKEI_NAME
            // 
            this.TOUKEI_NAME.DataPropertyName = "TOUKEI_NAME";
            this.TOUKEI_NAME.HeaderText = "統計";
            this.TOUKEI_NAME.Name = "TOUKEI_NAME";
            this.TOUKEI_NAME.Width = 150;
            // 
            // YUKO_FG
            // 
            this.YUKO_FG.DataPropertyName = "YUKO_FG";
            this.YUKO_FG.HeaderText = "表示";
            this.YUKO_FG.Name = "YUKO_FG";
            this.YUKO_FG.Width = 60;
            // 
            // cmbToukei
            // 
            this.cmbToukei.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToukei.Location = new System.Drawing.Point(12, 222);
            this.cmbToukei.Name = "cmbToukei";
            this.cmbToukei.Size = new System.Drawing.Size(120, 23);
            this.cmbToukei.TabIndex = 1;
            // 
            // chkAll
            // 
            this.chkAll.Checked = true;
            this.chkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAll.Location = new System.Drawing.Point(140, 222);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(60, 23);
            this.chkAll.TabIndex = 2;
            this.chkAll.Text = "全体";
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // cmbSoshiki
            // 
            this.cmbSoshiki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSoshiki.Enabled = false;
            this.cmbSoshiki.Location = new System.Drawing.Point(204, 222);
            this.cmbSoshiki.Name = "cmbSoshiki";
            this.cmbSoshiki.Size = new System.Drawing.Size(140, 23);
            this.cmbSoshiki.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(352, 220);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 27);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "追加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDsp
            // 
            this.btnDsp.Location = new System.Drawing.Point(12, 258);
            this.btnDsp.Name = "btnDsp";
            this.btnDsp.Size = new System.Drawing.Size(96, 30);
            this.btnDsp.TabIndex = 5;
            this.btnDsp.Text = "表示切替";
            this.btnDsp.Click += new System.EventHandler(this.btnDsp_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(114, 258);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(96, 30);
            this.btnDel.TabIndex = 6;
            this.btnDel.Text = "削除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(336, 258);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 30);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "終了";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormToukei
            // 
            this.ClientSize = new System.Drawing.Size(444, 300);
            this.Controls.Add(this.dgvToukei);
            this.Controls.Add(this.cmbToukei);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.cmbSoshiki);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDsp);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnClose);
            this.Name = "FormToukei";
            this.Text = "統計設定";
            this.Load += new System.EventHandler(this.FormToukei_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvToukei)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
