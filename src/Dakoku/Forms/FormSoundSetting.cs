/*
 * A form for editing a target's sound profile: the clock-in wave and two clock-in messages, the
 * clock-out wave and message, and the target and setting choice from utcTarget. On load it fills
 * both sound combos with a blank entry followed by the waves from CSoundInfo.GetWaveFromMedia. It
 * then reads the target's own profile, or the initial profile if there is none, and copies its
 * param1/param2 rows into the controls through setData and chkCombo. btnInsert_Click either
 * updates the profile or deletes the target's own record. It then commits or rolls back on
 * m_objCSound when the base commit flag is set.
 */
namespace jp.dip.pellara.Dakoku.Forms {
  using jp.dip.pellara.Dakoku.Com;
  using jp.dip.pellara.Dakoku.Data;
  using jp.dip.pellara.Dakoku.ExControl;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;

  public class FormSoundSetting : SubFormBase {
    private const DakokuCom.PROFILE_KBN m_targetKBN = DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND;
    /// <summary>
    /// Source list for both sound combos, with an empty string at index 0 that stands for "no
    /// sound".
    /// </summary>
    private ArrayList m_wavList = null;
    private Button btnInsert;
    private Button btnClose;
    private CSoundInfo m_objCSound = null;
    private CProfile m_objCProfile = null;
    private IContainer components;
    private GroupBox groupSyukkin;
    private Label label3;
    private Label label2;
    private Button btnPlay;
    private Button btnSansyo;
    private ComboBox cmbSyukkinSnd;
    private Label label1;
    private GroupBox groupTaikin;
    private Button btnPlay2;
    private Button btnSansyo2;
    private TextBox txtTaikin;
    private Label label5;
    private ComboBox cmbTaikinSnd;
    private Label label4;
    private OpenFileDialog openFileDialog1;
    /// <summary>
    /// Set once index 1 of cmbSyukkinSnd holds an entry from browsing or from a stored path not in
    /// the list, so the next browse replaces that entry instead of adding another.
    /// </summary>
    private bool m_cmbAddSyukkin = false;
    private bool m_cmbAddTaikin = false;
    private UTargetCombo utcTarget;
    private UTargetLabel utlTarget;
    private ToolTip toolTip1;
    private TextBox txtSecond;
    private TextBox txtFirst;
    private ToolTip toolTip2;
    /// <summary>
    /// Filled by GetProfile in the load handler and read only by setData there.
    /// </summary>
    private DataSet m_data;

    public FormSoundSetting() {
      this.InitializeComponent();
    }

    /// <summary>
    /// Only this constructor creates the sound and profile helpers and the DataSet that the load
    /// handler and the buttons use.
    /// </summary>
    public FormSoundSetting(int screenType)
      : base(screenType) {
      this.InitializeComponent();
      this.m_objCSound = new CSoundInfo();
      this.m_objCProfile = new CProfile();
      this.m_data = new DataSet();
    }

    private void btnClose_Click(object sender, EventArgs e) {
      this.Close();
    }

    protected override void OnFormClosed(FormClosedEventArgs e) {
      if (this.commit)
        this.m_objCSound.Rollback();
      base.OnFormClosed(e);
    }

    /// <summary>
    /// With commit set, this form owns a transaction that btnInsert_Click commits or rolls back
    /// (closing without a save rolls it back);
    /// otherwise the caller applies the result, so the buttons read OK and Cancel.
    /// </summary>
    private void FormSoundSetting_Load(object sender, EventArgs e) {
      if (this.commit)
        this.m_objCSound.BeginTransaction();
      else {
        this.btnInsert.Text = "OK";
        this.btnClose.Text = "キャンセル";
      }
      this.utlTarget.setTargetAndId(this.targetType, this.targetName);
      ArrayList v = new ArrayList();
      CSoundInfo.GetWaveFromMedia(ref v);
      this.m_wavList = v;
      // The blank entry makes index 0 the "none" choice, which chkCombo selects for an empty
      // stored value and the play buttons ignore; browsed files go in at index 1, right after it.
      this.m_wavList.Insert(0, "");
      this.cmbSyukkinSnd.Items.AddRange(this.m_wavList.ToArray());
      this.cmbTaikinSnd.Items.AddRange(this.m_wavList.ToArray());
      DakokuCom.PROFILE_TYPE defProfType = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;
      // Fills the target combo with the selectable types and returns the default type through the
      // ref argument.
      DakokuCom.PROFILE_TYPE[] comBData = this.m_objCProfile.GetSelectTargetType(DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND, this.targetType, this.targetId, ref defProfType);
      this.utcTarget.addComb(comBData);
      this.utcTarget.changeCmbMainSelection(defProfType);
      // A count above zero means the target has its own record: bit 1 is toggled and bit 2 set,
      // and btnInsert_Click checks bit 2 before deleting. For example, 1 becomes (1^1)|2 = 2,
      // while 0 becomes (0^1)|2 = 3.
      if (this.m_objCProfile.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND, this.targetType, this.targetId, ref this.m_data) > 0) {
        this._ScreenType = this._ScreenType ^ 1;
        this._ScreenType = this._ScreenType | 2;
      }
      else
        this.m_objCProfile.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT, 0, ref this.m_data);
      this.setData(ref this.m_data);
      this.m_data.Tables.Clear();
    }

    /// <summary>
    /// The blank entry has empty text, so nothing plays; playback uses a fresh CSoundInfo, not the
    /// instance holding the transaction.
    /// </summary>
    private void btnPlay_Click(object sender, EventArgs e) {
      if (this.cmbSyukkinSnd.Text == string.Empty)
        return;
      string waveName = this.cmbSyukkinSnd.Text;
      new CSoundInfo().Play(waveName);
    }

    private void btnPlay2_Click(object sender, EventArgs e) {
      if (this.cmbTaikinSnd.Text == string.Empty)
        return;
      string waveName = this.cmbTaikinSnd.Text;
      new CSoundInfo().Play(waveName);
    }

    private void btnSansyo_Click(object sender, EventArgs e) {
      // FileName is cleared so the dialog does not offer the previous pick.
      this.openFileDialog1.InitialDirectory = CSoundInfo.GetWinDir() + "\\Media";
      this.openFileDialog1.FileName = "";
      if (this.openFileDialog1.ShowDialog(this) != DialogResult.OK)
        return;
      // Keeps at most one added entry. For example, ["", a, b] becomes ["", x, a, b] after
      // browsing x, then ["", y, a, b] after browsing y.
      if (this.m_cmbAddSyukkin)
        this.cmbSyukkinSnd.Items.RemoveAt(1);
      this.cmbSyukkinSnd.Items.Insert(1, this.openFileDialog1.FileName);
      this.cmbSyukkinSnd.SelectedIndex = 1;
      this.m_cmbAddSyukkin = true;
    }

    /// <summary>
    /// Same as btnSansyo_Click for the clock-out combo, with its own flag and the shared dialog.
    /// </summary>
    private void btnSansyo2_Click(object sender, EventArgs e) {
      this.openFileDialog1.InitialDirectory = CSoundInfo.GetWinDir() + "\\Media";
      this.openFileDialog1.FileName = "";
      if (this.openFileDialog1.ShowDialog(this) != DialogResult.OK)
        return;
      if (this.m_cmbAddTaikin)
        this.cmbTaikinSnd.Items.RemoveAt(1);
      this.cmbTaikinSnd.Items.Insert(1, this.openFileDialog1.FileName);
      this.cmbTaikinSnd.SelectedIndex = 1;
      this.m_cmbAddTaikin = true;
    }

    private void btnInsert_Click(object sender, EventArgs e) {
      // The verb in the confirmation and result messages depends on whether this form commits.
      string strAction = "登録";
      if (!this.commit)
        strAction = "反映";
      if (MessageBox.Show(this, "この設定を" + strAction + "しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
        return;
      bool blRet = true;
      // UpdProfile receives these by position: setting flag, first and second clock-in messages,
      // clock-out message, clock-in wave, clock-out wave, and a null last slot.
      string[] arrVal = new string[7]{ this.utcTarget.getSettingSelectValue().ToString(), this.txtFirst.Text, this.txtSecond.Text, this.txtTaikin.Text, this.cmbSyukkinSnd.Text, this.cmbTaikinSnd.Text, null };
      // Choosing a different target type than the one opened means this target should inherit, so
      // its own record is deleted, but only when one was loaded (bit 2); otherwise nothing is
      // written and blRet stays true.
      if (this.utcTarget.getTargetSelectValue() != this.targetType) {
        if (DakokuCom.chkType(this._ScreenType, 2))
          blRet = this.m_objCProfile.DeleteYukoRec(DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND, this.targetType, this.targetId);
      }
      else
        blRet = this.m_objCProfile.UpdProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SOUND, this.targetType, this.targetId, arrVal);
      // Both outcomes set DialogResult (OK or Abort) so the caller can tell success from failure.
      if (blRet) {
        if (this.commit)
          this.m_objCSound.Commit();
        MessageBox.Show(this, strAction + "しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        this.DialogResult = DialogResult.OK;
      }
      else {
        if (this.commit)
          this.m_objCSound.Rollback();
        MessageBox.Show(this, strAction + "中に問題が発生したため操作を終了します。\r\nお手数ですが再度登録をお願い致します。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        this.DialogResult = DialogResult.Abort;
      }
    }

    private void setData(ref DataSet data) {
      // Each row is a key in param1 and a value in param2; unknown keys are ignored, and a yuko_fg
      // value that bool.Parse cannot read throws FormatException.
      foreach (DataRow dataRow in data.Tables[0].Rows) {
        if (dataRow["param1"].ToString() == "msg_in_1st")
          this.txtFirst.Text = dataRow["param2"].ToString();
        else if (dataRow["param1"].ToString() == "msg_in_2nd")
          this.txtSecond.Text = dataRow["param2"].ToString();
        else if (dataRow["param1"].ToString() == "msg_out")
          this.txtTaikin.Text = dataRow["param2"].ToString();
        else if (dataRow["param1"].ToString() == "wave_in")
          this.chkCombo(dataRow["param2"].ToString(), true);
        else if (dataRow["param1"].ToString() == "wave_out")
          this.chkCombo(dataRow["param2"].ToString(), false);
        else if (dataRow["param1"].ToString() == "yuko_fg")
          this.utcTarget.changeCmbSubSelection(bool.Parse(dataRow["param2"].ToString()));
      }
    }

    /// <summary>
    /// A non-empty path already in the list is selected through Text. Otherwise it is inserted at
    /// index 1 and selected, and the flag is set so a later browse replaces it. An empty path
    /// selects the blank entry.
    /// </summary>
    private void chkCombo(string strWave, bool blSyukin) {
      if (strWave != "") {
        if (blSyukin) {
          this.cmbSyukkinSnd.Text = strWave;
          if (this.cmbSyukkinSnd.Items.Contains(strWave))
            return;
          this.m_cmbAddSyukkin = true;
          this.cmbSyukkinSnd.Items.Insert(1, strWave);
          this.cmbSyukkinSnd.SelectedIndex = 1;
        }
        else {
          this.cmbTaikinSnd.Text = strWave;
          if (this.cmbTaikinSnd.Items.Contains(strWave))
            return;
          this.m_cmbAddTaikin = true;
          this.cmbTaikinSnd.Items.Insert(1, strWave);
          this.cmbTaikinSnd.SelectedIndex = 1;
        }
      }
      else if (blSyukin)
        this.cmbSyukkinSnd.SelectedIndex = 0;
      else
        this.cmbTaikinSnd.SelectedIndex = 0;
    }

    /// <summary>
    /// Any change enables the save button, which starts disabled. The sound groups are editable
    /// only when the opened target type is chosen and its setting flag is true.
    /// </summary>
    private void utcTarget_Changed(object sender, EventArgs e) {
      this.btnInsert.Enabled = true;
      if (this.utcTarget.getTargetSelectValue() == this.targetType) {
        this.groupSyukkin.Enabled = this.utcTarget.getSettingSelectValue();
        this.groupTaikin.Enabled = this.utcTarget.getSettingSelectValue();
      }
      else {
        this.groupSyukkin.Enabled = false;
        this.groupTaikin.Enabled = false;
      }
    }

    private void cmbSyukkinSnd_SelectedIndexChanged(object sender, EventArgs e) {
      // Shows the full selected entry, which may be a long file path, as a tooltip.
      this.toolTip1.SetToolTip(this.cmbSyukkinSnd, this.cmbSyukkinSnd.Text);
    }

    private void cmbTaikinSnd_SelectedIndexChanged(object sender, EventArgs e) {
      this.toolTip2.SetToolTip(this.cmbTaikinSnd, this.cmbTaikinSnd.Text);
    }

    protected override void Dispose(bool disposing) {
      // components owns the two tooltips created in InitializeComponent.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Both groups and btnInsert start disabled until utcTarget raises Changed. The combos are
    /// DropDownList, so only listed entries can be chosen. The message boxes hold at most 40
    /// characters, and their default text stays unless setData finds the matching keys.
    /// </summary>
    private void InitializeComponent() {
      this.components = (IContainer)new System.ComponentModel.Container();
      this.groupSyukkin = new System.Windows.Forms.GroupBox();
      this.txtSecond = new System.Windows.Forms.TextBox();
      this.txtFirst = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.btnPlay = new System.Windows.Forms.Button();
      this.btnSansyo = new System.Windows.Forms.Button();
      this.cmbSyukkinSnd = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.groupTaikin = new System.Windows.Forms.GroupBox();
      this.btnPlay2 = new System.Windows.Forms.Button();
      this.btnSansyo2 = new System.Windows.Forms.Button();
      this.txtTaikin = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.cmbTaikinSnd = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.btnInsert = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.utcTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetCombo();
      this.utlTarget = new jp.dip.pellara.Dakoku.ExControl.UTargetLabel();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
      this.groupSyukkin.SuspendLayout();
      this.groupTaikin.SuspendLayout();
      this.SuspendLayout();
      this.groupSyukkin.Controls.Add(this.txtSecond);
      this.groupSyukkin.Controls.Add(this.txtFirst);
      this.groupSyukkin.Controls.Add(this.label3);
      this.groupSyukkin.Controls.Add(this.label2);
      this.groupSyukkin.Controls.Add(this.btnPlay);
      this.groupSyukkin.Controls.Add(this.btnSansyo);
      this.groupSyukkin.Controls.Add(this.cmbSyukkinSnd);
      this.groupSyukkin.Controls.Add(this.label1);
      this.groupSyukkin.Enabled = false;
      this.groupSyukkin.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.groupSyukkin.Location = new Point(14, 116);
      this.groupSyukkin.Name = "groupSyukkin";
      this.groupSyukkin.Size = new Size(544, 140);
      this.groupSyukkin.TabIndex = 2;
      this.groupSyukkin.TabStop = false;
      this.groupSyukkin.Text = "出勤時";
      this.txtSecond.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.txtSecond.ImeMode = ImeMode.On;
      this.txtSecond.Location = new Point(200, 97);
      this.txtSecond.MaxLength = 40;
      this.txtSecond.Name = "txtSecond";
      this.txtSecond.Size = new Size(325, 26);
      this.txtSecond.TabIndex = 7;
      this.txtSecond.Text = "ご苦労様です！";
      this.txtFirst.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.txtFirst.ImeMode = ImeMode.On;
      this.txtFirst.Location = new Point(200, 61);
      this.txtFirst.MaxLength = 40;
      this.txtFirst.Name = "txtFirst";
      this.txtFirst.Size = new Size(325, 26);
      this.txtFirst.TabIndex = 6;
      this.txtFirst.Text = "おはようございます！";
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.label3.Location = new Point(9, 100);
      this.label3.Name = "label3";
      this.label3.Size = new Size(168, 19);
      this.label3.TabIndex = 5;
      this.label3.Text = "当日2回目の出動時";
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.label2.Location = new Point(9, 64);
      this.label2.Name = "label2";
      this.label2.Size = new Size(158, 19);
      this.label2.TabIndex = 4;
      this.label2.Text = "当日最初の出勤時";
      this.btnPlay.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.btnPlay.Location = new Point(450, 19);
      this.btnPlay.Name = "btnPlay";
      this.btnPlay.Size = new Size(75, 30);
      this.btnPlay.TabIndex = 5;
      this.btnPlay.Text = "再生";
      this.btnPlay.UseVisualStyleBackColor = true;
      this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
      this.btnSansyo.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.btnSansyo.Location = new Point(369, 19);
      this.btnSansyo.Name = "btnSansyo";
      this.btnSansyo.Size = new Size(75, 30);
      this.btnSansyo.TabIndex = 4;
      this.btnSansyo.Text = "参照...";
      this.btnSansyo.UseVisualStyleBackColor = true;
      this.btnSansyo.Click += new System.EventHandler(this.btnSansyo_Click);
      this.cmbSyukkinSnd.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbSyukkinSnd.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.cmbSyukkinSnd.FormattingEnabled = true;
      this.cmbSyukkinSnd.Location = new Point(78, 22);
      this.cmbSyukkinSnd.Name = "cmbSyukkinSnd";
      this.cmbSyukkinSnd.Size = new Size(278, 27);
      this.cmbSyukkinSnd.TabIndex = 3;
      this.cmbSyukkinSnd.SelectedIndexChanged += new System.EventHandler(this.cmbSyukkinSnd_SelectedIndexChanged);
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.label1.Location = new Point(9, 25);
      this.label1.Name = "label1";
      this.label1.Size = new Size(47, 19);
      this.label1.TabIndex = 0;
      this.label1.Text = "音声";
      this.groupTaikin.Controls.Add(this.btnPlay2);
      this.groupTaikin.Controls.Add(this.btnSansyo2);
      this.groupTaikin.Controls.Add(this.txtTaikin);
      this.groupTaikin.Controls.Add(this.label5);
      this.groupTaikin.Controls.Add(this.cmbTaikinSnd);
      this.groupTaikin.Controls.Add(this.label4);
      this.groupTaikin.Enabled = false;
      this.groupTaikin.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.groupTaikin.Location = new Point(14, 262);
      this.groupTaikin.Name = "groupTaikin";
      this.groupTaikin.Size = new Size(544, 104);
      this.groupTaikin.TabIndex = 8;
      this.groupTaikin.TabStop = false;
      this.groupTaikin.Text = "退勤時";
      this.btnPlay2.Location = new Point(450, 25);
      this.btnPlay2.Name = "btnPlay2";
      this.btnPlay2.Size = new Size(75, 30);
      this.btnPlay2.TabIndex = 11;
      this.btnPlay2.Text = "再生";
      this.btnPlay2.UseVisualStyleBackColor = true;
      this.btnPlay2.Click += new System.EventHandler(this.btnPlay2_Click);
      this.btnSansyo2.Location = new Point(369, 25);
      this.btnSansyo2.Name = "btnSansyo2";
      this.btnSansyo2.Size = new Size(75, 30);
      this.btnSansyo2.TabIndex = 10;
      this.btnSansyo2.Text = "参照...";
      this.btnSansyo2.UseVisualStyleBackColor = true;
      this.btnSansyo2.Click += new System.EventHandler(this.btnSansyo2_Click);
      this.txtTaikin.ImeMode = ImeMode.On;
      this.txtTaikin.Location = new Point(200, 66);
      this.txtTaikin.MaxLength = 40;
      this.txtTaikin.Name = "txtTaikin";
      this.txtTaikin.Size = new Size(325, 26);
      this.txtTaikin.TabIndex = 12;
      this.txtTaikin.Text = "お疲れ様でした！";
      this.label5.AutoSize = true;
      this.label5.Location = new Point(9, 69);
      this.label5.Name = "label5";
      this.label5.Size = new Size(138, 19);
      this.label5.TabIndex = 2;
      this.label5.Text = "退勤時メッセージ";
      this.cmbTaikinSnd.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbTaikinSnd.FormattingEnabled = true;
      this.cmbTaikinSnd.Location = new Point(78, 28);
      this.cmbTaikinSnd.Name = "cmbTaikinSnd";
      this.cmbTaikinSnd.Size = new Size(278, 27);
      this.cmbTaikinSnd.TabIndex = 9;
      this.cmbTaikinSnd.SelectedIndexChanged += new System.EventHandler(this.cmbTaikinSnd_SelectedIndexChanged);
      this.label4.AutoSize = true;
      this.label4.Location = new Point(9, 31);
      this.label4.Name = "label4";
      this.label4.Size = new Size(47, 19);
      this.label4.TabIndex = 0;
      this.label4.Text = "音声";
      this.openFileDialog1.Filter = "WAVEファイル(*.wav)|*.wav";
      this.openFileDialog1.Title = "音設定";
      this.btnInsert.Enabled = false;
      this.btnInsert.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.btnInsert.Location = new Point(352, 372);
      this.btnInsert.Name = "btnInsert";
      this.btnInsert.Size = new Size(100, 30);
      this.btnInsert.TabIndex = 13;
      this.btnInsert.Text = "登録";
      this.btnInsert.UseVisualStyleBackColor = true;
      this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
      this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 14f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.btnClose.Location = new Point(458, 372);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new Size(100, 30);
      this.btnClose.TabIndex = 14;
      this.btnClose.Text = "終了";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      this.utcTarget.Location = new Point(14, 77);
      this.utcTarget.Name = "utcTarget";
      this.utcTarget.Size = new Size(305, 33);
      this.utcTarget.TabIndex = 1;
      this.utcTarget.Changed += new UTargetCombo.SelectChangeEventHandler(this.utcTarget_Changed);
      this.utlTarget.Font = new System.Drawing.Font("MS UI Gothic", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
      this.utlTarget.Location = new Point(14, 14);
      this.utlTarget.Margin = new Padding(5, 5, 5, 5);
      this.utlTarget.Name = "utlTarget";
      this.utlTarget.Size = new Size(544, 55);
      this.utlTarget.TabIndex = 27;
      this.AutoScaleDimensions = (this.CurrentAutoScaleDimensions);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(571, 411);
      this.Controls.Add(this.utlTarget);
      this.Controls.Add(this.utcTarget);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnInsert);
      this.Controls.Add(this.groupTaikin);
      this.Controls.Add(this.groupSyukkin);
      this.Name = "FormSoundSetting";
      this.Text = "音・メッセージ設定";
      this.Load += new System.EventHandler(this.FormSoundSetting_Load);
      this.groupSyukkin.ResumeLayout(false);
      this.groupSyukkin.PerformLayout();
      this.groupTaikin.ResumeLayout(false);
      this.groupTaikin.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
