using System;
using System.Data;
using System.Drawing;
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
        private CDbConfig _conf = new CDbConfig();
        private DataGridView dgvToukei;
        private ExMeisyoCombo cmbToukei;
        private CheckBox chkAll;
        private ExSoshikiCombo cmbSoshiki;
        private bool _changed = false;

        public FormToukei(int screenType) : base(screenType)
        {
            this.dgvToukei = new DataGridView()
            {
                Name = "dgvToukei", Location = new Point(12, 12), Size = new Size(420, 200), ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            };
            this.dgvToukei.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "TARGET_NAME", HeaderText = "対象", Width = 160 });
            this.dgvToukei.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "TOUKEI_NAME", HeaderText = "統計", Width = 150 });
            this.dgvToukei.Columns.Add(new DataGridViewCheckBoxColumn() { DataPropertyName = "YUKO_FG", HeaderText = "表示", Width = 60 });
            this.cmbToukei = new ExMeisyoCombo() { Name = "cmbToukei", Location = new Point(12, 222), Size = new Size(120, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            this.chkAll = new CheckBox() { Name = "chkAll", Location = new Point(140, 222), Size = new Size(60, 23), Text = "全体", Checked = true };
            this.cmbSoshiki = new ExSoshikiCombo() { Name = "cmbSoshiki", Location = new Point(204, 222), Size = new Size(140, 23), DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
            this.chkAll.CheckedChanged += delegate { cmbSoshiki.Enabled = !chkAll.Checked; };
            Button btnAdd = new Button() { Name = "btnAdd", Text = "追加", Location = new Point(352, 220), Size = new Size(80, 27) };
            Button btnDsp = new Button() { Name = "btnDsp", Text = "表示切替", Location = new Point(12, 258), Size = new Size(96, 30) };
            Button btnDel = new Button() { Name = "btnDel", Text = "削除", Location = new Point(114, 258), Size = new Size(96, 30) };
            Button btnClose = new Button() { Name = "btnClose", Text = "終了", Location = new Point(336, 258), Size = new Size(96, 30) };
            btnAdd.Click += new EventHandler(this.btnAdd_Click);
            btnDsp.Click += new EventHandler(this.btnDsp_Click);
            btnDel.Click += new EventHandler(this.btnDel_Click);
            btnClose.Click += delegate { this.DialogResult = _changed ? DialogResult.OK : DialogResult.Cancel; };
            this.Controls.AddRange(new Control[] { dgvToukei, cmbToukei, chkAll, cmbSoshiki, btnAdd, btnDsp, btnDel, btnClose });
            this.ClientSize = new Size(444, 300);
            this.Text = "統計設定";
            this.Load += new EventHandler(this.FormToukei_Load);
        }

        private void FormToukei_Load(object sender, EventArgs e)
        {
            cmbToukei.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_TOUKEI);
            cmbSoshiki.setSoshiki(true);
            DisplayList();
        }

        private void DisplayList()
        {
            DataSet ds = new DataSet();
            _conf.GetToukeiLst(ref ds);
            dgvToukei.DataSource = ds.Tables["GET_TOUKEI_LST"];
        }

        private DataRow SelectedRow()
        {
            if (dgvToukei.CurrentRow == null)
            {
                return null;
            }
            return ((DataRowView)dgvToukei.CurrentRow.DataBoundItem).Row;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            int target_id = chkAll.Checked || cmbSoshiki.SelectedValue == null ? 0 : (int)cmbSoshiki.SelectedValue;
            int toukei_type = (int)cmbToukei.SelectedValue;
            DataSet ds = new DataSet();
            if (_conf.GetToukei(target_id, toukei_type, ref ds) > 0)
            {
                MessageBox.Show(this, "同じ統計が既に登録されています。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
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

        private void btnDsp_Click(object sender, EventArgs e)
        {
            DataRow dr = SelectedRow();
            if (dr == null)
            {
                return;
            }
            int target_id = (int)dr["TARGET_ID"];
            int toukei_type = (int)dr["TOUKEI_TYPE"];
            if (_conf.UpdToukeiLst(target_id, toukei_type, !(bool)dr["YUKO_FG"], (int)dr["ORDERID"], target_id, toukei_type) > 0)
            {
                _changed = true;
            }
            DisplayList();
        }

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
    }
}
