/*
 * Dialog for choosing whether the database is backed up on a schedule, and where the backups go.
 * On load it reads the stored backup settings through CDbConfig and fills in the radio buttons,
 * the interval spinner and the read-only path box. Only the folder picker can change the path box.
 * Registering either deletes the settings, or saves the interval and path and can start a first
 * backup at once. The _bkupEnable flag carries whether a settings record already exists, which
 * decides between adding and updating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
  public class FormBackUp : SubFormBase
  {
    /// <summary>
    /// Reads, adds, updates and deletes the stored backup settings and runs backups; one instance
    /// is created per form.
    /// </summary>
    private CDbConfig _objCDbcon;
    /// <summary>
    /// True when a backup settings record is stored. It is set on load and kept in step after each
    /// successful delete or add, so btnOK_Click knows whether to add or update.
    /// </summary>
    private bool _bkupEnable;
    /// <summary>
    /// The user's Personal folder path. It is set in FormBackUp_Load, and the folder button relies
    /// on it being set first.
    /// </summary>
    private string _strMyDocument;
    private IContainer components;
    private Button btnOpenFDialog;
    private RadioButton rdbtnNoBack;
    private RadioButton rdbtnBackup;
    private Label label1;
    private NumericUpDown numUD;
    private Label label2;
    private Label label3;
    private TextBox txtSaveFile;
    private Button btnOK;
    private Label label4;
    private CheckBox chkWithBackUp;
    private Button btnClose;
    private FolderBrowserDialog FBDialog;
    private ToolTip toolTip1;

    public FormBackUp()
      : base(DakokuCom.SCREEN_TYPE_KANRI)
    {
      this.InitializeComponent();
      this._objCDbcon = new CDbConfig();
    }

    private void btnOpenFDialog_Click(object sender, EventArgs e)
    {
      // The default subfolder is recreated here in case it was removed after the form loaded.
      if (!Directory.Exists(this._strMyDocument + "\\FPS打刻くん_for_PaSoRi"))
        Directory.CreateDirectory(this._strMyDocument + "\\FPS打刻くん_for_PaSoRi");
      // A path that no longer exists is replaced by the default folder in the box only, and
      // nothing is saved until registration. An empty box is left empty.
      if (this.txtSaveFile.Text != "" && !Directory.Exists(this.txtSaveFile.Text))
      {
        this.txtSaveFile.Text = this._strMyDocument + "\\FPS打刻くん_for_PaSoRi";
        MessageBox.Show(this, "バックアップ保存先フォルダが見つからないため\r\nデフォルトの設定を適応しました。\r\n(※登録ボタンを押さずに終了した場合\r\nデフォルトの設定は反映されません。)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      FormDirPickerDialog pickerDialog = new FormDirPickerDialog();
      // The picker opens at the current path; cancelling it leaves the box unchanged.
      pickerDialog.selectedPath = this.txtSaveFile.Text;
      if (pickerDialog.ShowDialog(this) == DialogResult.OK)
        this.txtSaveFile.Text = pickerDialog.selectedPath;
      pickerDialog.Dispose();
    }

    private void FormBackUp_Load(object sender, EventArgs e)
    {
      this._strMyDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      if (!Directory.Exists(this._strMyDocument + "\\FPS打刻くん_for_PaSoRi"))
        Directory.CreateDirectory(this._strMyDocument + "\\FPS打刻くん_for_PaSoRi");
      this.FBDialog.SelectedPath = this._strMyDocument + "\\FPS打刻くん_for_PaSoRi";
      DataSet ds = new DataSet();
      // A true result means settings exist; they come back as name/value rows in the
      // GET_DEFAULT_INFO table.
      if (this._objCDbcon.GetBackUpInfo(ref ds))
      {
        this.rdbtnBackup.Checked = true;
        foreach (DataRow row in ds.Tables["GET_DEFAULT_INFO"].Rows)
        {
          string strColumn = row["column_name"].ToString();
          if (strColumn == "dbbackup_span")
            this.numUD.Value = int.Parse(row["column_value"].ToString());
          if (strColumn == "dbbackup_path")
          {
            this.txtSaveFile.Text = row["column_value"].ToString();
            this.FBDialog.SelectedPath = row["column_value"].ToString();
          }
        }
      }
      else
        this.rdbtnNoBack.Checked = true;
      // Remembers whether settings were found, for the add-or-update choice in btnOK_Click.
      this._bkupEnable = this.rdbtnBackup.Checked;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      if (this.rdbtnNoBack.Checked)
      {
        if (MessageBox.Show(this, "この設定で登録しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
          return;
        if (!this._objCDbcon.DelBackUpInfo())
        {
          MessageBox.Show(this, "バックアップ設定の削除に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        MessageBox.Show(this, "登録しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        this._bkupEnable = false;
      }
      else
      {
        // A path is required. The box is read-only, so it is filled only by the picker or from
        // stored settings.
        if (this.txtSaveFile.Text == "")
        {
          MessageBox.Show(this, "出力先を設定して下さい", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return;
        }
        if (MessageBox.Show(this, "この設定で登録しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
          return;
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("dbbackup_span", this.numUD.Value.ToString());
        dictionary.Add("dbbackup_path", this.txtSaveFile.Text);
        // With no record yet the settings are added, otherwise updated. After a first add, later
        // clicks in the same session update.
        if (!this._bkupEnable)
        {
          if (!this._objCDbcon.AddDefaultInfo(dictionary))
          {
            MessageBox.Show(this, "登録に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
          }
          this._bkupEnable = true;
        }
        else if (!this._objCDbcon.UpdDefaultInfo(dictionary))
        {
          MessageBox.Show(this, "登録に失敗しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        // The first backup runs only after the settings are saved. A failure here leaves the new
        // settings stored while the form stays open.
        if (this.chkWithBackUp.Checked && !this._objCDbcon.StartBackUp(this.txtSaveFile.Text))
        {
          MessageBox.Show(this, "初回バックアップに失敗しました。\r\nディスク容量の残量等をご確認下さい。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        MessageBox.Show(this, "登録しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      // Setting DialogResult closes the modal form. Every cancel or failure above returns before
      // this, so the form stays open.
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Fires when the no-backup button becomes checked or unchecked, so choosing either option
    /// toggles the inputs that belong to the scheduled option.
    /// </summary>
    private void rdbtnNoBack_CheckedChanged(object sender, EventArgs e)
    {
      if (this.rdbtnNoBack.Checked)
      {
        this.btnOpenFDialog.Enabled = false;
        this.txtSaveFile.Enabled = false;
        this.chkWithBackUp.Enabled = false;
        this.numUD.Enabled = false;
      }
      else
      {
        this.btnOpenFDialog.Enabled = true;
        this.txtSaveFile.Enabled = true;
        this.chkWithBackUp.Enabled = true;
        this.numUD.Enabled = true;
      }
    }

    private void btnClose_Click(object sender, EventArgs e) => this.Close();

    private void txtSaveFile_TextChanged(object sender, EventArgs e)
    {
      // The tooltip shows the full path, which may not fit in the narrow box.
      this.toolTip1.SetToolTip(this.txtSaveFile, this.txtSaveFile.Text);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.btnOpenFDialog = new Button();
      this.rdbtnNoBack = new RadioButton();
      this.rdbtnBackup = new RadioButton();
      this.label1 = new Label();
      this.numUD = new NumericUpDown();
      this.label2 = new Label();
      this.label3 = new Label();
      this.txtSaveFile = new TextBox();
      this.btnOK = new Button();
      this.label4 = new Label();
      this.chkWithBackUp = new CheckBox();
      this.btnClose = new Button();
      this.FBDialog = new FolderBrowserDialog();
      this.toolTip1 = new ToolTip(this.components);
      this.numUD.BeginInit();
      this.SuspendLayout();
      this.btnOpenFDialog.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.btnOpenFDialog.Location = new Point(380, 111);
      this.btnOpenFDialog.Name = "btnOpenFDialog";
      this.btnOpenFDialog.Size = new Size(72, 30);
      this.btnOpenFDialog.TabIndex = 5;
      this.btnOpenFDialog.Text = "参照...";
      this.btnOpenFDialog.UseVisualStyleBackColor = true;
      this.btnOpenFDialog.Click += new EventHandler(this.btnOpenFDialog_Click);
      this.rdbtnNoBack.AutoSize = true;
      this.rdbtnNoBack.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.rdbtnNoBack.Location = new Point(24, 12);
      this.rdbtnNoBack.Name = "rdbtnNoBack";
      this.rdbtnNoBack.Size = new Size(166, 23);
      this.rdbtnNoBack.TabIndex = 1;
      this.rdbtnNoBack.TabStop = true;
      this.rdbtnNoBack.Text = "バックアップをしない";
      this.rdbtnNoBack.UseVisualStyleBackColor = true;
      this.rdbtnNoBack.CheckedChanged += new EventHandler(this.rdbtnNoBack_CheckedChanged);
      this.rdbtnBackup.AutoSize = true;
      this.rdbtnBackup.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.rdbtnBackup.Location = new Point(24, 45);
      this.rdbtnBackup.Name = "rdbtnBackup";
      this.rdbtnBackup.Size = new Size(222, 23);
      this.rdbtnBackup.TabIndex = 2;
      this.rdbtnBackup.TabStop = true;
      this.rdbtnBackup.Text = "定期的にバックアップを行う";
      this.rdbtnBackup.UseVisualStyleBackColor = true;
      this.label1.AutoSize = true;
      this.label1.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.label1.Location = new Point(43, 78);
      this.label1.Name = "label1";
      this.label1.Size = new Size(126, 19);
      this.label1.TabIndex = 3;
      this.label1.Text = "バックアップ間隔";
      this.numUD.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.numUD.Location = new Point(228, 76);
      this.numUD.Maximum = new Decimal(new int[4]
      {
        23,
        0,
        0,
        0
      });
      this.numUD.Name = "numUD";
      this.numUD.Size = new Size(42, 26);
      this.numUD.TabIndex = 3;
      this.numUD.Value = new Decimal(new int[4]
      {
        1,
        0,
        0,
        0
      });
      this.label2.AutoSize = true;
      this.label2.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.label2.Location = new Point(175, 78);
      this.label2.Name = "label2";
      this.label2.Size = new Size(47, 19);
      this.label2.TabIndex = 6;
      this.label2.Text = "毎日";
      this.label3.AutoSize = true;
      this.label3.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.label3.Location = new Point(45, 117);
      this.label3.Name = "label3";
      this.label3.Size = new Size(107, 19);
      this.label3.TabIndex = 7;
      this.label3.Text = "バックアップ先";
      this.txtSaveFile.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.txtSaveFile.Location = new Point(175, 114);
      this.txtSaveFile.Name = "txtSaveFile";
      this.txtSaveFile.ReadOnly = true;
      this.txtSaveFile.Size = new Size(199, 26);
      this.txtSaveFile.TabIndex = 4;
      this.txtSaveFile.TextChanged += new EventHandler(this.txtSaveFile_TextChanged);
      this.btnOK.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.btnOK.Location = new Point(293, 232);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(75, 30);
      this.btnOK.TabIndex = 8;
      this.btnOK.Text = "登録";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new EventHandler(this.btnOK_Click);
      this.label4.AutoSize = true;
      this.label4.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.label4.Location = new Point(173, 143);
      this.label4.Name = "label4";
      this.label4.Size = new Size(238, 12);
      this.label4.TabIndex = 10;
      this.label4.Text = "※上記フォルダにbackup[日時].mdbで保存します";
      this.chkWithBackUp.AutoSize = true;
      this.chkWithBackUp.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.chkWithBackUp.Location = new Point(49, 187);
      this.chkWithBackUp.Name = "chkWithBackUp";
      this.chkWithBackUp.Size = new Size(330, 23);
      this.chkWithBackUp.TabIndex = 7;
      this.chkWithBackUp.Text = "登録と同時に初回バックアップを開始する";
      this.chkWithBackUp.UseVisualStyleBackColor = true;
      this.btnClose.Font = new Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.btnClose.Location = new Point(375, 232);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new Size(75, 30);
      this.btnClose.TabIndex = 9;
      this.btnClose.Text = "終了";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new EventHandler(this.btnClose_Click);
      this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(464, 271);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.chkWithBackUp);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.txtSaveFile);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.numUD);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.rdbtnBackup);
      this.Controls.Add(this.rdbtnNoBack);
      this.Controls.Add(this.btnOpenFDialog);
      this.Name = nameof (FormBackUp);
      this.Text = "バックアップスケジュール";
      this.Load += new EventHandler(this.FormBackUp_Load);
      this.numUD.EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
