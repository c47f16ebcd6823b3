/*
 * Lets the user choose an output month, closing-day and rounding settings and an output folder,
 * then writes one spreadsheet-readable HTML file per user on a worker thread. Load limits the
 * month picker to the stored date range and fills the controls from stored profiles. The OK
 * handler validates the input, copies every control value into fields, and starts onOutputThread,
 * which never touches a control directly. The thread builds a list of clock spans and the gaps
 * between them, splits the spans along each user's shift details, then rounds, merges and totals
 * each day and fills placeholders in a template. Progress and completion go back to the UI thread
 * through Invoke, and OnClosing refuses to close the form while the thread is alive.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.ExControl;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 出力設定画面の説明です。
    /// </summary>
    public class FormOutPut : SubFormBase
    {
        #region フォームコントロール定義

        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.GroupBox grpSyukei;
        private System.Windows.Forms.CheckBox chkKyukei;
        private System.Windows.Forms.GroupBox grpRound;
        private System.Windows.Forms.RadioButton radSyukeiFix;
        private System.Windows.Forms.RadioButton radSyukeiSet;
        private System.Windows.Forms.Button btnSyukei;
        private System.Windows.Forms.GroupBox grpShime;
        private System.Windows.Forms.Button btnShime;
        private System.Windows.Forms.RadioButton radShimeFix;
        private System.Windows.Forms.RadioButton radShimeSet;
        private System.Windows.Forms.Button btnKinmu;
        private System.Windows.Forms.CheckBox chkSyosai;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numEnd;
        private System.Windows.Forms.NumericUpDown numStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label lblMatu;
        private System.Windows.Forms.Label lblShime;
        private System.Windows.Forms.NumericUpDown numShime;
        /// <summary>
        /// Load limits this picker to whole months of stored clock data and snaps its value to the
        /// 1st of a month.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpOutYM;
        private ExMeisyoCombo cboStartUnit;
        private ExMeisyoCombo cboEndUnit;
        private ExMeisyoCombo cboStartType;
        private ExMeisyoCombo cboEndType;
        private StatusStrip stsOutput;
        /// <summary>
        /// Hidden until OK is pressed. setProgress gives it a new Maximum for each phase of the
        /// output.
        /// </summary>
        private ToolStripProgressBar prgOutput;
        private GroupBox grpOut;
        private CheckBox chkExcel2007;
        private CheckBox chkAddYM;
        private Label lblOutDir;
        private Button btnOutDir;
        /// <summary>
        /// Read-only. btnOutDir_Click is the only handler here that changes it, and onOutputThread
        /// reads its copy in _outDir.
        /// </summary>
        private TextBox txtOutDir;

        /// <summary>
        /// The user's personal documents folder, resolved when the form instance is created. Load
        /// builds the default output folder under it.
        /// </summary>
        private string MY_DOCUMENT = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        #endregion

        #region 内部変数

        //出力のデフォルト設定値を取得する為のプロファイルデータ
        private DataSet _defaultShime;
        /// <summary>
        /// This and the field above hold the INIT profile rows. Load falls back to them when the
        /// DEFAULT profile is missing or disabled, and btnOk_Click restores them into the controls
        /// when the date check fails.
        /// </summary>
        private DataSet _defaultSyukei;

        /// <summary>
        /// Worker thread. While it is non-null and alive, OnClosing cancels closing. onEndOutput
        /// sets it back to null before the form closes itself.
        /// </summary>
        private Thread _thOutput;
        //出力スレッドが使う画面の値（スレッドの開始前に読む）
        private DateTime _outYM;
        private bool _excel2007;
        private bool _addYM;
        private int _shime;
        private bool _shimeSet;
        private bool _syukeiSet;
        private int _startSpan;
        private int _startUnit;
        private int _startType;
        private int _endSpan;
        private int _endUnit;
        private int _endType;
        private bool _kyukei;
        private bool _syosai;
        private string _outDir;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormOutPut() : base(DakokuCom.SCREEN_TYPE_SUB)
        {
            // この呼び出しはデザイナーで必要です。
            InitializeComponent();

            // Both sets start empty so that Load can fill them by ref through GetProfile.
            this._defaultShime = new DataSet();
            this._defaultSyukei = new DataSet();
        }
        #endregion

        #region フォームコンポーネントのdispose
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when it exists and only on an explicit
            // Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region フォーム定義
        #region Windows Form デザイナで生成されたコード

        /// <summary>
        /// Nothing in InitializeComponent assigns this field, so Dispose skips it while it stays
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。  
        /// このメソッドの内容を  
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			this.lblMsg = new System.Windows.Forms.Label();
			this.btnPrev = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.grpSyukei = new System.Windows.Forms.GroupBox();
			this.btnKinmu = new System.Windows.Forms.Button();
			this.chkSyosai = new System.Windows.Forms.CheckBox();
			this.chkKyukei = new System.Windows.Forms.CheckBox();
			this.grpRound = new System.Windows.Forms.GroupBox();
			this.cboEndType = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
			this.cboStartType = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
			this.cboEndUnit = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
			this.cboStartUnit = new jp.dip.pellara.Dakoku.ExControl.ExMeisyoCombo();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numEnd = new System.Windows.Forms.NumericUpDown();
			this.numStart = new System.Windows.Forms.NumericUpDown();
			this.lblEnd = new System.Windows.Forms.Label();
			this.lblStart = new System.Windows.Forms.Label();
			this.radSyukeiFix = new System.Windows.Forms.RadioButton();
			this.radSyukeiSet = new System.Windows.Forms.RadioButton();
			this.btnSyukei = new System.Windows.Forms.Button();
			this.grpShime = new System.Windows.Forms.GroupBox();
			this.lblMatu = new System.Windows.Forms.Label();
			this.lblShime = new System.Windows.Forms.Label();
			this.numShime = new System.Windows.Forms.NumericUpDown();
			this.btnShime = new System.Windows.Forms.Button();
			this.radShimeFix = new System.Windows.Forms.RadioButton();
			this.radShimeSet = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnEnd = new System.Windows.Forms.Button();
			this.dtpOutYM = new System.Windows.Forms.DateTimePicker();
			this.stsOutput = new System.Windows.Forms.StatusStrip();
			this.prgOutput = new System.Windows.Forms.ToolStripProgressBar();
			this.grpOut = new System.Windows.Forms.GroupBox();
			this.lblOutDir = new System.Windows.Forms.Label();
			this.btnOutDir = new System.Windows.Forms.Button();
			this.txtOutDir = new System.Windows.Forms.TextBox();
			this.chkAddYM = new System.Windows.Forms.CheckBox();
			this.chkExcel2007 = new System.Windows.Forms.CheckBox();
			this.grpSyukei.SuspendLayout();
			this.grpRound.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
			this.grpShime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numShime)).BeginInit();
			this.stsOutput.SuspendLayout();
			this.grpOut.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMsg
			// 
			this.lblMsg.AutoSize = true;
			this.lblMsg.Location = new System.Drawing.Point(9, 8);
			this.lblMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(252, 16);
			this.lblMsg.TabIndex = 0;
			this.lblMsg.Text = "出力する勤怠の月を選択してください。";
			// 
			// btnPrev
			// 
			this.btnPrev.Location = new System.Drawing.Point(13, 41);
			this.btnPrev.Margin = new System.Windows.Forms.Padding(4);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(60, 25);
			this.btnPrev.TabIndex = 1;
			this.btnPrev.Text = "前月";
			this.btnPrev.UseVisualStyleBackColor = true;
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(190, 41);
			this.btnNext.Margin = new System.Windows.Forms.Padding(4);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(60, 25);
			this.btnNext.TabIndex = 3;
			this.btnNext.Text = "次月";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// grpSyukei
			// 
			this.grpSyukei.Controls.Add(this.btnKinmu);
			this.grpSyukei.Controls.Add(this.chkSyosai);
			this.grpSyukei.Controls.Add(this.chkKyukei);
			this.grpSyukei.Controls.Add(this.grpRound);
			this.grpSyukei.Controls.Add(this.radSyukeiFix);
			this.grpSyukei.Controls.Add(this.radSyukeiSet);
			this.grpSyukei.Controls.Add(this.btnSyukei);
			this.grpSyukei.Location = new System.Drawing.Point(248, 157);
			this.grpSyukei.Margin = new System.Windows.Forms.Padding(4);
			this.grpSyukei.Name = "grpSyukei";
			this.grpSyukei.Padding = new System.Windows.Forms.Padding(4);
			this.grpSyukei.Size = new System.Drawing.Size(394, 260);
			this.grpSyukei.TabIndex = 14;
			this.grpSyukei.TabStop = false;
			this.grpSyukei.Text = "休憩集計情報";
			// 
			// btnKinmu
			// 
			this.btnKinmu.Location = new System.Drawing.Point(194, 53);
			this.btnKinmu.Margin = new System.Windows.Forms.Padding(4);
			this.btnKinmu.Name = "btnKinmu";
			this.btnKinmu.Size = new System.Drawing.Size(180, 25);
			this.btnKinmu.TabIndex = 18;
			this.btnKinmu.Text = "全体勤務時間設定値";
			this.btnKinmu.UseVisualStyleBackColor = true;
			this.btnKinmu.Click += new System.EventHandler(this.btnKinmu_Click);
			// 
			// chkSyosai
			// 
			this.chkSyosai.AutoSize = true;
			this.chkSyosai.Location = new System.Drawing.Point(43, 232);
			this.chkSyosai.Margin = new System.Windows.Forms.Padding(4);
			this.chkSyosai.Name = "chkSyosai";
			this.chkSyosai.Size = new System.Drawing.Size(206, 20);
			this.chkSyosai.TabIndex = 27;
			this.chkSyosai.Text = "打刻時間の詳細を出力する";
			this.chkSyosai.UseVisualStyleBackColor = true;
			// 
			// chkKyukei
			// 
			this.chkKyukei.AutoSize = true;
			this.chkKyukei.Location = new System.Drawing.Point(43, 114);
			this.chkKyukei.Margin = new System.Windows.Forms.Padding(4);
			this.chkKyukei.Name = "chkKyukei";
			this.chkKyukei.Size = new System.Drawing.Size(193, 20);
			this.chkKyukei.TabIndex = 19;
			this.chkKyukei.Text = "休憩時間を自動計算する";
			this.chkKyukei.UseVisualStyleBackColor = true;
			// 
			// grpRound
			// 
			this.grpRound.Controls.Add(this.cboEndType);
			this.grpRound.Controls.Add(this.cboStartType);
			this.grpRound.Controls.Add(this.cboEndUnit);
			this.grpRound.Controls.Add(this.cboStartUnit);
			this.grpRound.Controls.Add(this.label5);
			this.grpRound.Controls.Add(this.label4);
			this.grpRound.Controls.Add(this.numEnd);
			this.grpRound.Controls.Add(this.numStart);
			this.grpRound.Controls.Add(this.lblEnd);
			this.grpRound.Controls.Add(this.lblStart);
			this.grpRound.Location = new System.Drawing.Point(43, 142);
			this.grpRound.Margin = new System.Windows.Forms.Padding(4);
			this.grpRound.Name = "grpRound";
			this.grpRound.Padding = new System.Windows.Forms.Padding(4);
			this.grpRound.Size = new System.Drawing.Size(342, 82);
			this.grpRound.TabIndex = 20;
			this.grpRound.TabStop = false;
			this.grpRound.Text = "集計方法";
			// 
			// cboEndType
			// 
			this.cboEndType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEndType.FormattingEnabled = true;
			this.cboEndType.Location = new System.Drawing.Point(243, 48);
			this.cboEndType.Name = "cboEndType";
			this.cboEndType.Size = new System.Drawing.Size(89, 24);
			this.cboEndType.TabIndex = 26;
			// 
			// cboStartType
			// 
			this.cboStartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStartType.FormattingEnabled = true;
			this.cboStartType.ItemHeight = 16;
			this.cboStartType.Location = new System.Drawing.Point(243, 17);
			this.cboStartType.Name = "cboStartType";
			this.cboStartType.Size = new System.Drawing.Size(89, 24);
			this.cboStartType.TabIndex = 12;
			// 
			// cboEndUnit
			// 
			this.cboEndUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEndUnit.FormattingEnabled = true;
			this.cboEndUnit.Location = new System.Drawing.Point(137, 48);
			this.cboEndUnit.Name = "cboEndUnit";
			this.cboEndUnit.Size = new System.Drawing.Size(39, 24);
			this.cboEndUnit.TabIndex = 25;
			// 
			// cboStartUnit
			// 
			this.cboStartUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStartUnit.FormattingEnabled = true;
			this.cboStartUnit.ItemHeight = 16;
			this.cboStartUnit.Location = new System.Drawing.Point(137, 18);
			this.cboStartUnit.Name = "cboStartUnit";
			this.cboStartUnit.Size = new System.Drawing.Size(39, 24);
			this.cboStartUnit.TabIndex = 10;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(183, 51);
			this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 16);
			this.label5.TabIndex = 7;
			this.label5.Text = "間隔で";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(183, 21);
			this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "間隔で";
			// 
			// numEnd
			// 
			this.numEnd.Location = new System.Drawing.Point(94, 49);
			this.numEnd.Margin = new System.Windows.Forms.Padding(4);
			this.numEnd.Name = "numEnd";
			this.numEnd.Size = new System.Drawing.Size(36, 23);
			this.numEnd.TabIndex = 24;
			// 
			// numStart
			// 
			this.numStart.Location = new System.Drawing.Point(94, 19);
			this.numStart.Margin = new System.Windows.Forms.Padding(4);
			this.numStart.Name = "numStart";
			this.numStart.Size = new System.Drawing.Size(36, 23);
			this.numStart.TabIndex = 21;
			// 
			// lblEnd
			// 
			this.lblEnd.AutoSize = true;
			this.lblEnd.Location = new System.Drawing.Point(9, 51);
			this.lblEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblEnd.Name = "lblEnd";
			this.lblEnd.Size = new System.Drawing.Size(72, 16);
			this.lblEnd.TabIndex = 1;
			this.lblEnd.Text = "終了時間";
			// 
			// lblStart
			// 
			this.lblStart.AutoSize = true;
			this.lblStart.Location = new System.Drawing.Point(9, 20);
			this.lblStart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(72, 16);
			this.lblStart.TabIndex = 0;
			this.lblStart.Text = "開始時間";
			// 
			// radSyukeiFix
			// 
			this.radSyukeiFix.AutoSize = true;
			this.radSyukeiFix.Location = new System.Drawing.Point(9, 86);
			this.radSyukeiFix.Margin = new System.Windows.Forms.Padding(4);
			this.radSyukeiFix.Name = "radSyukeiFix";
			this.radSyukeiFix.Size = new System.Drawing.Size(206, 20);
			this.radSyukeiFix.TabIndex = 16;
			this.radSyukeiFix.Text = "今回の出力のみ下記を利用";
			this.radSyukeiFix.UseVisualStyleBackColor = true;
			// 
			// radSyukeiSet
			// 
			this.radSyukeiSet.AutoSize = true;
			this.radSyukeiSet.Checked = true;
			this.radSyukeiSet.Location = new System.Drawing.Point(9, 24);
			this.radSyukeiSet.Margin = new System.Windows.Forms.Padding(4);
			this.radSyukeiSet.Name = "radSyukeiSet";
			this.radSyukeiSet.Size = new System.Drawing.Size(143, 20);
			this.radSyukeiSet.TabIndex = 15;
			this.radSyukeiSet.TabStop = true;
			this.radSyukeiSet.Text = "各設定に合わせる";
			this.radSyukeiSet.UseVisualStyleBackColor = true;
			// 
			// btnSyukei
			// 
			this.btnSyukei.Location = new System.Drawing.Point(239, 24);
			this.btnSyukei.Margin = new System.Windows.Forms.Padding(4);
			this.btnSyukei.Name = "btnSyukei";
			this.btnSyukei.Size = new System.Drawing.Size(135, 25);
			this.btnSyukei.TabIndex = 17;
			this.btnSyukei.Text = "全体集計設定値";
			this.btnSyukei.UseVisualStyleBackColor = true;
			this.btnSyukei.Click += new System.EventHandler(this.btnSyukei_Click);
			// 
			// grpShime
			// 
			this.grpShime.Controls.Add(this.lblMatu);
			this.grpShime.Controls.Add(this.lblShime);
			this.grpShime.Controls.Add(this.numShime);
			this.grpShime.Controls.Add(this.btnShime);
			this.grpShime.Controls.Add(this.radShimeFix);
			this.grpShime.Controls.Add(this.radShimeSet);
			this.grpShime.Location = new System.Drawing.Point(13, 157);
			this.grpShime.Margin = new System.Windows.Forms.Padding(4);
			this.grpShime.Name = "grpShime";
			this.grpShime.Padding = new System.Windows.Forms.Padding(4);
			this.grpShime.Size = new System.Drawing.Size(227, 169);
			this.grpShime.TabIndex = 9;
			this.grpShime.TabStop = false;
			this.grpShime.Text = "締め日情報";
			// 
			// lblMatu
			// 
			this.lblMatu.AutoSize = true;
			this.lblMatu.Location = new System.Drawing.Point(44, 142);
			this.lblMatu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblMatu.Name = "lblMatu";
			this.lblMatu.Size = new System.Drawing.Size(169, 16);
			this.lblMatu.TabIndex = 5;
			this.lblMatu.Text = "(31日締めで末締め設定)";
			// 
			// lblShime
			// 
			this.lblShime.AutoSize = true;
			this.lblShime.Location = new System.Drawing.Point(145, 118);
			this.lblShime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblShime.Name = "lblShime";
			this.lblShime.Size = new System.Drawing.Size(53, 16);
			this.lblShime.TabIndex = 4;
			this.lblShime.Text = "日締め";
			// 
			// numShime
			// 
			this.numShime.Location = new System.Drawing.Point(101, 116);
			this.numShime.Margin = new System.Windows.Forms.Padding(4);
			this.numShime.Name = "numShime";
			this.numShime.Size = new System.Drawing.Size(36, 23);
			this.numShime.TabIndex = 13;
			// 
			// btnShime
			// 
			this.btnShime.Location = new System.Drawing.Point(107, 52);
			this.btnShime.Margin = new System.Windows.Forms.Padding(4);
			this.btnShime.Name = "btnShime";
			this.btnShime.Size = new System.Drawing.Size(108, 25);
			this.btnShime.TabIndex = 12;
			this.btnShime.Text = "全体設定値";
			this.btnShime.UseVisualStyleBackColor = true;
			this.btnShime.Click += new System.EventHandler(this.btnShime_Click);
			// 
			// radShimeFix
			// 
			this.radShimeFix.AutoSize = true;
			this.radShimeFix.Location = new System.Drawing.Point(9, 86);
			this.radShimeFix.Margin = new System.Windows.Forms.Padding(4);
			this.radShimeFix.Name = "radShimeFix";
			this.radShimeFix.Size = new System.Drawing.Size(206, 20);
			this.radShimeFix.TabIndex = 11;
			this.radShimeFix.Text = "今回の出力のみ下記を利用";
			this.radShimeFix.UseVisualStyleBackColor = true;
			// 
			// radShimeSet
			// 
			this.radShimeSet.AutoSize = true;
			this.radShimeSet.Checked = true;
			this.radShimeSet.Location = new System.Drawing.Point(9, 24);
			this.radShimeSet.Margin = new System.Windows.Forms.Padding(4);
			this.radShimeSet.Name = "radShimeSet";
			this.radShimeSet.Size = new System.Drawing.Size(159, 20);
			this.radShimeSet.TabIndex = 10;
			this.radShimeSet.TabStop = true;
			this.radShimeSet.Text = "各設定日に合わせる";
			this.radShimeSet.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnOk.Location = new System.Drawing.Point(249, 425);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(72, 25);
			this.btnOk.TabIndex = 28;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnEnd
			// 
			this.btnEnd.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnEnd.Location = new System.Drawing.Point(330, 425);
			this.btnEnd.Margin = new System.Windows.Forms.Padding(4);
			this.btnEnd.Name = "btnEnd";
			this.btnEnd.Size = new System.Drawing.Size(72, 25);
			this.btnEnd.TabIndex = 29;
			this.btnEnd.Text = "終了";
			this.btnEnd.UseVisualStyleBackColor = true;
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			// 
			// dtpOutYM
			// 
			this.dtpOutYM.Location = new System.Drawing.Point(81, 41);
			this.dtpOutYM.Margin = new System.Windows.Forms.Padding(4);
			this.dtpOutYM.Name = "dtpOutYM";
			this.dtpOutYM.Size = new System.Drawing.Size(101, 23);
			this.dtpOutYM.TabIndex = 2;
			// 
			// stsOutput
			// 
			this.stsOutput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgOutput});
			this.stsOutput.Location = new System.Drawing.Point(0, 456);
			this.stsOutput.Name = "stsOutput";
			this.stsOutput.Size = new System.Drawing.Size(650, 22);
			this.stsOutput.SizingGrip = false;
			this.stsOutput.TabIndex = 10;
			this.stsOutput.Text = "statusStrip1";
			// 
			// prgOutput
			// 
			this.prgOutput.Name = "prgOutput";
			this.prgOutput.Size = new System.Drawing.Size(645, 16);
			this.prgOutput.Visible = false;
			// 
			// grpOut
			// 
			this.grpOut.Controls.Add(this.lblOutDir);
			this.grpOut.Controls.Add(this.btnOutDir);
			this.grpOut.Controls.Add(this.txtOutDir);
			this.grpOut.Controls.Add(this.chkAddYM);
			this.grpOut.Controls.Add(this.chkExcel2007);
			this.grpOut.Location = new System.Drawing.Point(266, 41);
			this.grpOut.Name = "grpOut";
			this.grpOut.Size = new System.Drawing.Size(376, 109);
			this.grpOut.TabIndex = 4;
			this.grpOut.TabStop = false;
			this.grpOut.Text = "印刷用オプション";
			// 
			// lblOutDir
			// 
			this.lblOutDir.AutoSize = true;
			this.lblOutDir.Location = new System.Drawing.Point(6, 79);
			this.lblOutDir.Name = "lblOutDir";
			this.lblOutDir.Size = new System.Drawing.Size(56, 16);
			this.lblOutDir.TabIndex = 4;
			this.lblOutDir.Text = "出力先";
			// 
			// btnOutDir
			// 
			this.btnOutDir.Location = new System.Drawing.Point(321, 76);
			this.btnOutDir.Name = "btnOutDir";
			this.btnOutDir.Size = new System.Drawing.Size(49, 25);
			this.btnOutDir.TabIndex = 8;
			this.btnOutDir.Text = "参照";
			this.btnOutDir.UseVisualStyleBackColor = true;
			this.btnOutDir.Click += new System.EventHandler(this.btnOutDir_Click);
			// 
			// txtOutDir
			// 
			this.txtOutDir.Location = new System.Drawing.Point(68, 76);
			this.txtOutDir.Name = "txtOutDir";
			this.txtOutDir.ReadOnly = true;
			this.txtOutDir.Size = new System.Drawing.Size(247, 23);
			this.txtOutDir.TabIndex = 7;
			// 
			// chkAddYM
			// 
			this.chkAddYM.AutoSize = true;
			this.chkAddYM.Location = new System.Drawing.Point(7, 50);
			this.chkAddYM.Name = "chkAddYM";
			this.chkAddYM.Size = new System.Drawing.Size(209, 20);
			this.chkAddYM.TabIndex = 6;
			this.chkAddYM.Text = "出力年月をファイル名に付加";
			this.chkAddYM.UseVisualStyleBackColor = true;
			// 
			// chkExcel2007
			// 
			this.chkExcel2007.AutoSize = true;
			this.chkExcel2007.Location = new System.Drawing.Point(7, 23);
			this.chkExcel2007.Name = "chkExcel2007";
			this.chkExcel2007.Size = new System.Drawing.Size(267, 20);
			this.chkExcel2007.TabIndex = 5;
			this.chkExcel2007.Text = "Excel 2007 以降の拡張子を利用する";
			this.chkExcel2007.UseVisualStyleBackColor = true;
			// 
			// FormOutPut
			// 
			this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(650, 478);
			this.Controls.Add(this.grpOut);
			this.Controls.Add(this.stsOutput);
			this.Controls.Add(this.dtpOutYM);
			this.Controls.Add(this.btnEnd);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.grpShime);
			this.Controls.Add(this.grpSyukei);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.lblMsg);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "FormOutPut";
			this.Text = "出力設定";
			this.Load += new System.EventHandler(this.FormOutPut_Load);
			this.grpSyukei.ResumeLayout(false);
			this.grpSyukei.PerformLayout();
			this.grpRound.ResumeLayout(false);
			this.grpRound.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
			this.grpShime.ResumeLayout(false);
			this.grpShime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numShime)).EndInit();
			this.stsOutput.ResumeLayout(false);
			this.stsOutput.PerformLayout();
			this.grpOut.ResumeLayout(false);
			this.grpOut.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
        #endregion

        #region フォーム定義のイベント処理

        /// <summary>
        /// フォームロード時の初期設定処理
        /// </summary>
        private void FormOutPut_Load(object sender, EventArgs e)
        {
            //フォルダ作成
            string strDir = MY_DOCUMENT + "\\FPS打刻くん_for_PaSoRi";
            // Creates the two folder levels in turn. The inner output folder becomes the default
            // destination shown in txtOutDir.
            if (! Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }
            strDir += "\\output";
            if (! Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }
            txtOutDir.Text = strDir;

            CDbConfig dbInfo = new CDbConfig();
            CShift  shift = new CShift();
            DateTime min = DateTime.MinValue;
            DateTime max = DateTime.MaxValue;
            // The range from the configuration database is applied first. If clock data exists,
            // the next block replaces it with whole months.
            dbInfo.GetDakokuDateSpan(ref min, ref max);
            this.dtpOutYM.MinDate = min;
            this.dtpOutYM.MaxDate = max;
            CDakokuInfo dInfo = new CDakokuInfo();
            // Widens the range to whole months. If the last clock record falls in month M, MaxDate
            // becomes the last day of M+1, because the first of M plus 2 months minus 1 day lands
            // there. This leaves one month of room for closing-day periods that end in the next
            // month.
            if (dInfo.getDakokuTimeSpan(ref min, ref max))
            {
                this.dtpOutYM.MinDate = new DateTime(min.Year, min.Month, 1);
                this.dtpOutYM.MaxDate = new DateTime(max.Year, max.Month, 1).AddMonths(2).AddDays(-1);
            }
            // Snaps the value to the 1st of its month so that the month buttons and the output
            // thread work on month starts.
            this.dtpOutYM.Value = new DateTime(dtpOutYM.Value.Year, dtpOutYM.Value.Month, 1);

            //締め日と集計パラメータの入力コントロールを初期化
            this.numShime.Maximum = 31;
            // Closing day runs from 1 to 31. The output thread treats 31 as "end of month".
            this.numShime.Minimum = 1;

            this.numStart.Maximum = 30;
            // Rounding spans run from 1 to 30. chkRoundSpan later rejects values that do not
            // divide 24 or 60 evenly.
            this.numStart.Minimum = 1;

            this.numEnd.Maximum = 30;
            this.numEnd.Minimum = 1;

            // Both unit combos share one name list, so start and end rounding offer the same
            // choices.
            this.cboStartUnit.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUKEI_UNIT);
            this.cboEndUnit.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUKEI_UNIT);

            this.cboStartType.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUKEI_TYPE);
            this.cboEndType.setContents(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUKEI_TYPE);

            CLicenseInfo license = new CLicenseInfo();
            // A result of 0 disables the closing-day group and forces the per-output value, so
            // every user gets the number typed here.
            int chkShime = license.ChkLicense("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI");
            if (chkShime == 0)
            {
                this.grpShime.Enabled = false;
                this.radShimeFix.Checked = true;
            }

            // Same handling for the rounding group: a result of 0 locks it to the per-output
            // settings.
            int chkSyukei = license.ChkLicense("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg");
            if (chkSyukei == 0)
            {
                this.grpSyukei.Enabled = false;
                this.radSyukeiFix.Checked = true;
            }

            //デフォルト出力設定を取得
            CProfile dataProf = new CProfile();

            //締め日の設定値の搬送ファイルをデータセットに読み込み
            DataSet dsDefault = new DataSet();
            int retData, retShime;
            // The INIT rows are kept in the field for later fallback. The DEFAULT rows are read
            // into a separate set.
            retShime = dataProf.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT, 0, ref this._defaultShime);

            retData = dataProf.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0, ref dsDefault);
            string strYuko = getData(dsDefault, "yuko_fg");
            // Falls back to the INIT rows when the license check gave 0, the read returned 0, or
            // yuko_fg is not "true". The || order means yuko_fg is parsed only when the first two
            // tests passed.
            if (chkShime == 0 || retData == 0 || !bool.Parse(strYuko))
            {
                dsDefault = this._defaultShime;
            }
            // Pushes the chosen rows into the controls. This must come after the ranges above are
            // set, because NumericUpDown rejects values outside Minimum and Maximum.
            setData(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, dsDefault);
            // A new DataSet for the SYUKEI read, so that _defaultShime, when it stands here, keeps
            // its tables.
            dsDefault = new DataSet();

            //集計の設定値の搬送ファイルをデータセットに読み込み
            retShime = dataProf.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT, 0, ref this._defaultSyukei);

            // Same INIT/DEFAULT fallback for the rounding and output-flag rows.
            retData = dataProf.GetProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0, ref dsDefault);
            strYuko = getData(dsDefault, "yuko_fg");
            if (chkShime == 0 || retData == 0 || !bool.Parse(strYuko))
            {
                dsDefault = this._defaultSyukei;
            }
            // Fills the rounding spans, units, types and both output checkboxes from the chosen
            // rows.
            setData(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, dsDefault);
        }

        /// <summary>
        /// 出力先参照ボタン押下
        /// </summary>
        private void btnOutDir_Click(object sender, System.EventArgs e)
        {
            // The picker opens at the current folder. Only an OK result changes txtOutDir.
            FormDirPickerDialog dialog = new FormDirPickerDialog();
            dialog.selectedPath = txtOutDir.Text;
            if (dialog.ShowDialog (this) == DialogResult.OK)
            {
                txtOutDir.Text = dialog.selectedPath;
            }
        }

        /// <summary>
        /// 前月ボタン押下
        /// </summary>
        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            // Steps back only while the result stays inside MinDate. With MinDate on the 1st of M,
            // a value on the 1st of M+1 moves to M, and a value on the 1st of M stays put.
            if (this.dtpOutYM.Value >= this.dtpOutYM.MinDate.AddMonths(1))
            {
                this.dtpOutYM.Value = this.dtpOutYM.Value.AddMonths(-1);
            }
        }
        
        /// <summary>
        /// 翌月ボタン押下
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Steps forward only while the result stays inside MaxDate. If MaxDate is the last day
            // of M+1, a value on the 1st of M moves to M+1, but the 1st of M+1 is later than the
            // last day of M, so it stays.
            if (this.dtpOutYM.Value <= this.dtpOutYM.MaxDate.AddMonths(-1))
            {
                this.dtpOutYM.Value = this.dtpOutYM.Value.AddMonths(1);
            }
        }
        
        /// <summary>
        /// 締め日設定ボタン押下
        /// </summary>
        private void btnShime_Click(object sender, System.EventArgs e)
        {
            // Shown modally and disposed once closed. Nothing here reloads this form's controls
            // afterward.
            FormSimebi frmSub = new FormSimebi(257);
            frmSub.ShowDialog(this);
            frmSub.Dispose();
        }

        /// <summary>
        /// 集計設定ボタン押下
        /// </summary>
        private void btnSyukei_Click(object sender, System.EventArgs e)
        {
            // Shown modally and disposed once closed, like the closing-day dialog above.
            FormSyukeiSetting frmSub = new FormSyukeiSetting(273);
            frmSub.ShowDialog(this);
            frmSub.Dispose();
        }

        /// <summary>
        /// 勤務時間設定ボタン押下
        /// </summary>
        private void btnKinmu_Click(object sender, System.EventArgs e)
        {
            // The commit flag is set before the dialog is shown. The dialog is disposed after it
            // closes.
            FormTaiseiSet frmSub = new FormTaiseiSet(DakokuCom.SCREEN_TYPE_ALL);
            frmSub.commit = true;
            frmSub.ShowDialog(this);
            frmSub.Dispose();
        }

        /// <summary>
        /// 出力設定OKボタン押下
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // For each licensed feature, a result of 0 or below shows help for that feature.
            // Output goes on either way.
            CLicenseInfo license = new CLicenseInfo();
            
            if (license.ChkLicense("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI") <= 0)
            {
                license.DispHelp("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI", "締め日設定");
            }
            if (license.ChkLicense("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg") <= 0)
            {
                license.DispHelp("NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg", "休憩集計設定");
            }

            CDakokuInfo dInfo = new CDakokuInfo();
            // If the registration-date check fails, the user is warned, both checkboxes are
            // cleared, and both groups switch to the per-output values reset from the INIT
            // profiles. Output then continues with those values.
            if (! dInfo.ChkRegistDate ())
            {
                MessageBox.Show (this, "このマシンの日付が不正です", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.chkKyukei.Checked = false;
                this.chkSyosai.Checked = false;
                this.radShimeFix.Checked = true;
                this.radSyukeiFix.Checked = true;
                setData(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, this._defaultShime);
                setData(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, this._defaultSyukei);
            }

            // Both spans are checked against their units before asking for confirmation. For
            // example, 7 minutes is rejected because 60 % 7 = 4.
            if (! chkRoundSpan ((int)numStart.Value, (int)cboStartUnit.SelectedValue))
            {
                return;
            }

            if (! chkRoundSpan ((int)numEnd.Value, (int)cboEndUnit.SelectedValue))
            {
                return;
            }

            if (MessageBox.Show(this, "この設定で出力しますか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // Maximum is not set here. The thread sets it through setProgress before the first
            // step. A Step of 1 makes each stepProgress advance by one.
            prgOutput.Visible = true;
            prgOutput.Minimum = 0;
            prgOutput.Step = 1;
            prgOutput.Focus();
            // Disables all inputs, including the close button, so the snapshot taken below matches
            // what the user sees for the whole run.
            setControlEnable(false);

            //出力スレッドが使う画面の値は開始前に読んでおく
            this._outYM = this.dtpOutYM.Value;
            this._excel2007 = this.chkExcel2007.Checked;
            this._addYM = this.chkAddYM.Checked;
            this._shime = (int)this.numShime.Value;
            this._shimeSet = this.radShimeSet.Checked;
            this._syukeiSet = this.radSyukeiSet.Checked;
            this._startSpan = (int)this.numStart.Value;
            this._startUnit = (int)this.cboStartUnit.SelectedValue;
            this._startType = (int)this.cboStartType.SelectedValue;
            this._endSpan = (int)this.numEnd.Value;
            this._endUnit = (int)this.cboEndUnit.SelectedValue;
            this._endType = (int)this.cboEndType.SelectedValue;
            this._kyukei = this.chkKyukei.Checked;
            this._syosai = this.chkSyosai.Checked;
            this._outDir = this.txtOutDir.Text;

            // The thread is started without IsBackground, so it is a foreground thread and keeps
            // the process alive until the files are written.
            this._thOutput = new Thread(this.onOutputThread);
            this._thOutput.Start();
        }
        
        /// <summary>
        /// 終了ボタン押下
        /// </summary>
        private void btnEnd_Click(object sender, System.EventArgs e)
        {
            // Close goes through OnClosing, which cancels the close while output is running.
            this.Close();
        }
        #endregion

        #region SubFormBaseからのオーバーライド
        /// <summary>
        /// フォームの終了前に行う前処理
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling while the worker runs keeps its later Invoke calls from reaching a closed
            // form.
            if (this._thOutput != null && this._thOutput.IsAlive)
            {
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }
        }
        #endregion

        #region 内部関数
        /// <summary>
        /// 取得したデータをプロパティの値に設定
        /// </summary>
        private void setData(DakokuCom.PROFILE_KBN target_kbn, DataSet ds)
        {
            // Each row pairs a key in param1 with a string value in param2, and only the first
            // table is read. Unknown keys are ignored, and a repeated key leaves the value of its
            // last row.
            if (target_kbn == DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if ((string)dr["param1"] == "shime_day"){
                        this.numShime.Value = int.Parse ((string)dr["param2"]);
                    }
                }
            }
            else if (target_kbn == DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if ((string)dr["param1"] == "round_kaishi_span"){
                        this.numStart.Value = int.Parse ((string)dr["param2"]);
                    }
                    if ((string)dr["param1"] == "round_kaishi_unit"){
                        this.cboStartUnit.SelectedValue = int.Parse ((string)dr["param2"]);
                    }
                    if ((string)dr["param1"] == "round_kaishi_type"){
                        this.cboStartType.SelectedValue = int.Parse ((string)dr["param2"]);
                    }
                    if ((string)dr["param1"] == "round_syuryo_span"){
                        this.numEnd.Value = int.Parse ((string)dr["param2"]);
                    }
                    if ((string)dr["param1"] == "round_syuryo_unit"){
                        this.cboEndUnit.SelectedValue = int.Parse ((string)dr["param2"]);
                    }
                    if ((string)dr["param1"] == "round_syuryo_type"){
                        this.cboEndType.SelectedValue = int.Parse ((string)dr["param2"]);
                    }
                    if ((string)dr["param1"] == "output_detail"){
                        this.chkSyosai.Checked = bool.Parse ((string)dr["param2"]);
                    }
                    if ((string)dr["param1"] == "output_kyukei"){
                        this.chkKyukei.Checked = bool.Parse ((string)dr["param2"]);
                    }
                }
            }
        }

        /// <summary>
        /// 指定したデータセットから任意のパラメータに対する値を取得する
        /// </summary>
        private string getData(DataSet ds, string param1)
        {
            // Returns the param2 of the first row whose param1 matches, or an empty string when no
            // row matches.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if ((string)dr["param1"] == param1){
                    return (string)dr["param2"];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 勤務時間の間隔指定数値のチェック
        /// </summary>
        private bool chkRoundSpan (int span, int unit)
        {
            // The divider is the number of units in the next larger unit: 24 for hours, 60 for
            // minutes or seconds. An unmatched unit leaves the divider at 0, and 0 % span is 0, so
            // it passes.
            int divider = 0;
            string strUnit = "";
            switch (unit) {
                case (int)DakokuCom.SYUKEI_ROUND_UNIT.SYUKEI_ROUND_UNIT_HOUR:
                    divider = 24;
                    strUnit = "時";
                    break;
                case (int)DakokuCom.SYUKEI_ROUND_UNIT.SYUKEI_ROUND_UNIT_MINUTE:
                    divider = 60;
                    strUnit = "分/秒";
                    break;
                case (int)DakokuCom.SYUKEI_ROUND_UNIT.SYUKEI_ROUND_UNIT_SECOND:
                    divider = 60;
                    strUnit = "分/秒";
                    break;
            }
            // Accepts only spans that divide the divider evenly. For minutes, 15 passes (60 % 15 =
            // 0) and 7 fails. Load keeps the span at 1 or more, so the modulo never divides by
            // zero.
            if (divider % span != 0)
            {
                MessageBox.Show(
                    this,
                    "設定時間（" + strUnit + "）は、\r\n" + divider.ToString() + "の約数となる数値を指定してください",
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// コントロールの有効/無効化
        /// </summary>
        private void setControlEnable (bool en)
        {
            // The progress bar and the status strip are not listed, so they stay live while the
            // rest of the form is locked.
            grpOut.Enabled = en;
            dtpOutYM.Enabled = en;
            btnPrev.Enabled = en;
            btnNext.Enabled = en;
            grpShime.Enabled = en;
            grpSyukei.Enabled = en;
            btnOk.Enabled = en;
            btnEnd.Enabled = en;
        }
        #endregion

        #region 出力スレッド

        /// <summary>
        /// 出力スレッド
        /// </summary>
        private void onOutputThread ()
        {
            // Sets the file suffix. With the 2007 option, the file is written as a MIME
            // single-file page with the .mht extension. With _addYM, "(yyyy-MM)" of the output
            // month goes before the extension.
            string strFileSpec = ".xls";
            if (this._excel2007)
            {
                strFileSpec = ".mht";
            }
            if (this._addYM)
            {
                strFileSpec = string.Format("({0:yyyy-MM})",this._outYM) + strFileSpec;
            }

            // 該当年月とその前月の勤務時間データを取得する
            CViewInfo view = new CViewInfo();
            // Builds a range from the 1st of the month before the output month to the last day of
            // the output month. A closing-day period can start in the previous month, so both
            // months are fetched.
            DateTime dt_start = new DateTime(_outYM.Year, _outYM.Month , 1);
            DateTime dt_end = dt_start.AddMonths(-1);
            dt_start = dt_start.AddMonths(1).AddDays(-1);

            // Shift details for every user in that range. They drive the split pass below.
            CViewInfo.KinmuShiftInfo[] kinmu_shift_info = view.GetYukoKinmuAndShift(dt_end, dt_start);

            // 打刻データを取得する
            CDakokuInfo.DakokuListInfo[] dakoku_list_info =  new CDakokuInfo().GetSummaryDakokuList(dt_end, dt_start);

            // データ件数をプログレスバーに設定
            setProgress(dakoku_list_info.Length, 0);

            // 打刻データをTime情報に整形する。
            ArrayList time_array = new ArrayList();
            // Starts as a default struct with a null end, so the first record never produces a gap
            // span.
            span_time last_time = new span_time();
            // Turns summed clock records into a list of span_time. Each record gets kinmu_kbn -1
            // (not yet assigned). The list keeps the order returned by GetSummaryDakokuList, and
            // the later passes rely on that order: grouped by user and then by time.
            foreach (CDakokuInfo.DakokuListInfo span in dakoku_list_info)
            {
                // 前の打刻と同じユーザで、かつ、間隔が3時間以内の場合、
                if (last_time.user_id == span.user_id && last_time.end != null && span.start_datetime != null &&
                    (DateTime.ParseExact(span.start_datetime, "yyyyMMddHHmmss", null) - DateTime.ParseExact(last_time.end, "yyyyMMddHHmmss", null)).TotalSeconds <= 3 * 60 * 60)
                {
                    // 間の時間を区間として追加する
                    span_time time = new span_time();
                    // A gap of up to 10800 seconds (3 hours) between the end of one record and the
                    // start of the next, for the same user, becomes a kinmu_kbn 0 span. For
                    // example, an end at 12:00 and a start at 12:45 gives a 12:00–12:45 break,
                    // while a 4-hour gap adds nothing.
                    time.user_id = span.user_id;
                    time.start = last_time.end;
                    time.end = span.start_datetime;
                    if (time.start != null){
                        // The day key is the yyyyMMdd prefix of the stamp. The per-day pass later
                        // matches spans by this key.
                        time.date = time.start.Substring(0,8);
                    } else {
                        time.date = time.end.Substring(0,8);
                    }
                    time.kinmu_kbn = 0;
                    time_array.Add (time);
                }

                span_time span_dakoku = new span_time();
                span_dakoku.user_id = span.user_id;
                span_dakoku.start = span.start_datetime;
                span_dakoku.end = span.end_datetime;
                if (span_dakoku.start != null){
                    span_dakoku.date = span_dakoku.start.Substring(0,8);
                } else {
                    span_dakoku.date = span_dakoku.end.Substring(0,8);
                }
                // -1 marks a clock span that no shift detail has claimed yet.
                span_dakoku.kinmu_kbn = -1;
                time_array.Add (span_dakoku);
                // Only real clock records become last_time, never the inserted gaps.
                last_time = span_dakoku;

                // One step per clock record, matching the Maximum set just above.
                stepProgress();
            }

            // The outer bar now counts users with shift information.
            setProgress(kinmu_shift_info.Length, 0);

            // 打刻データを勤務時間で分割する
            foreach (CViewInfo.KinmuShiftInfo info in kinmu_shift_info)
            {
                // Saves the outer progress value so that it can be restored after the inner count
                // for this user's details.
                int before = setProgress(info.info.Length, 0);
                foreach (KinmuDetailInfo kinmu in info.info)
                {
                    // Each shift detail rescans the whole list from index 0. The while loop
                    // resumes after each handled span, so one detail can split several spans.
                    int ii = 0;
                    while (ii < time_array.Count)
                    {
                        for (; ii < time_array.Count; ii++){
                            span_time time = (span_time)time_array[ii];

                            // Finds the next span of this user that overlaps the shift. The shift
                            // times get "00" appended as seconds so they line up with the 14-digit
                            // stamps. Fixed-width strings compare in time order, so the test is
                            // span start < shift end and span end > shift start.
                            if (time.user_id == info.user_id
                                && time.start != null && time.end != null
                             && string.Compare(time.start, kinmu.syuryo_time + "00") < 0
                             && string.Compare(time.end, kinmu.kaishi_time + "00") > 0) {
                                break;
                            }
                        }
                        // If no overlapping span is found, ii equals Count and both loops end for
                        // this detail.
                        if (ii < time_array.Count) {
                            // span_time is a struct, so time is a copy. Every change below is
                            // written back with RemoveAt and Insert, or it would be lost.
                            span_time time = (span_time)time_array[ii];

                            // 勤務区分を打刻区間に割り当てる
                            if (kinmu.kinmu_kbn != 0 || kinmu.round_kbn != 1)
                            {
                                // A span lying wholly inside the shift takes the shift's kbn. Gap
                                // spans (kbn 0) keep theirs.
                                if (string.Compare(time.start, kinmu.kaishi_time + "00") >= 0 && string.Compare(time.end , kinmu.syuryo_time + "00") <= 0 && time.kinmu_kbn != 0) {
                                    time.kinmu_kbn = kinmu.kinmu_kbn;
                                    time_array.RemoveAt(ii);
                                    time_array.Insert(ii, time);
                                }

                                // A span that starts inside the shift and ends after it is split
                                // in two. The inside part ends at the shift end and takes the
                                // shift kbn. The remainder starts at the shift end, keeps its old
                                // kbn, and sits at ii+1.
                                if (string.Compare(time.start, kinmu.kaishi_time + "00") >= 0 && string.Compare(time.end , kinmu.syuryo_time + "00") > 0) {
                                    span_time time2 = new span_time();
                                    time2 = time;
                                    time2.end = kinmu.syuryo_time + "00";
                                    time2.kinmu_kbn = kinmu.kinmu_kbn;
                                    time_array.Insert(ii, time2);
                                    ii++;
                                    time.start = kinmu.syuryo_time + "00";
                                    time_array.RemoveAt(ii);
                                    time_array.Insert(ii, time);
                                }
                                // A span that starts before the shift and ends inside it is split
                                // at the shift start. The leading part keeps its old kbn, and the
                                // trailing part takes the shift kbn.
                                if (string.Compare(time.start, kinmu.kaishi_time + "00") < 0 && string.Compare(time.end , kinmu.syuryo_time + "00") <= 0) {
                                    span_time time2 = new span_time();
                                    time2 = time;
                                    time2.start = kinmu.kaishi_time + "00";
                                    time2.kinmu_kbn = kinmu.kinmu_kbn;
                                    time_array.Insert(ii + 1, time2);
                                    time.end = kinmu.kaishi_time + "00";
                                    time_array.RemoveAt(ii);
                                    time_array.Insert(ii, time);
                                    ii++;
                                }
                            }
                            // A span that encloses the whole shift becomes three parts, whatever
                            // the shift kbn is. For example, a span of 08:00–18:00 (kbn -1) with a
                            // shift of 09:00–17:00 (kbn 1) becomes 08:00–09:00 (-1), 09:00–17:00
                            // (1) and 17:00–18:00 (-1). Inserting at ii+1 twice puts the middle
                            // part before the tail.
                            if (string.Compare(time.start, kinmu.kaishi_time + "00") < 0 && string.Compare(time.end , kinmu.syuryo_time + "00") > 0) {
                                span_time time2;
                                time2 = new span_time();
                                time2 = time;
                                time2.start = kinmu.syuryo_time + "00";
                                time_array.Insert(ii + 1, time2);

                                time2 = new span_time();
                                time2 = time;
                                time2.start = kinmu.kaishi_time + "00";
                                time2.end = kinmu.syuryo_time + "00";
                                time2.kinmu_kbn = kinmu.kinmu_kbn;
                                time_array.Insert(ii + 1, time2);

                                time.end = kinmu.kaishi_time + "00";
                                time_array.RemoveAt(ii);
                                time_array.Insert(ii, time);
                                // Skips past the two inserted parts. The ii++ below then moves
                                // past the last one.
                                ii +=2;
                            }
                            ii++;
                        }
                    }
                    stepProgress();
                }
                // Restores the outer Maximum and value saved in before, then takes one outer step
                // for this user.
                setProgress(kinmu_shift_info.Length, before);
                stepProgress();
            }

            //htmlテンプレート情報
            StreamReader sr = new StreamReader(Application.StartupPath + "\\..\\data\\template.xls", Encoding.Default);
            // Reads the template from the data folder beside the program folder, using the system
            // code page.
            String soTemplate = sr.ReadToEnd();
            sr.Close();

            //テンプレート埋め込み部分
            String _soTarget = "<!-- @@fps_template@@\r\n";
            // The detail-row template starts right after the marker line and ends at the second
            // "-->" after it, so the block may hold one "-->" of its own.
            Int32 soST = soTemplate.IndexOf(_soTarget);
            soST += _soTarget.Length;
            Int32 soED = soTemplate.IndexOf("-->", soST);
            soED = soTemplate.IndexOf("-->", soED + 3);

            String soDetail = soTemplate.Substring(soST, soED - soST);

            String TIME_SUB_DIR = null;
            // The start time of the run names the subfolder, so every run writes to a new folder.
            String soTmp = String.Format("{0:yyyyMMddHHmmss}", DateTime.Now);

            CUserInfo cUser = new CUserInfo();
            DataSet dsAllUser = new DataSet();
            cUser.GetUserList(1, false, ref dsAllUser);

            setProgress(dsAllUser.Tables[0].Rows.Count, 0);

            // The width of the zero padding for file numbers equals the number of digits in the
            // user count. With 120 users, files are named 001_, 002_ and so on.
            int num_width = dsAllUser.Tables[0].Rows.Count.ToString().Length;
            int file_no = 1;
            foreach (DataRow dr in dsAllUser.Tables[0].Rows)
            {
                //埋めるべき情報が詰まっている
                String soBlank = soTemplate;
                // Each user starts from a fresh copy of the template, and the copy is filled by
                // string replacement.
                UserInfo sUI = default(UserInfo);
                cUser.GetUserFromUserID((int)dr["USER_ID"], ref sUI);

                string group = "";
                if (sUI.shozoku > 1)
                {
                    // A group name is looked up only when shozoku is above 1. The name is also
                    // used as a subfolder below.
                    group = new CSoshikiInfo().GetGroupName(sUI.shozoku);
                }
                //氏名
                soBlank = soBlank.Replace("@@name@@", sUI.user_name);
                //所属名
                soBlank = soBlank.Replace("@@group@@", group);

                //--締め日--
                //パラメータ取得
                int shime_day = _shime;
                // When the per-user setting is selected, a non-empty profile value overrides the
                // value from the form.
                if (_shimeSet)
                {
                    // プロファイルから取得
                    CProfile prof = new CProfile();
                    CProfile.ProfileInfo[] profInfo = prof.GetProfileUser(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, (int)dr["USER_ID"]);
                    string strVal = prof.GetStringByInfo(profInfo, "shime_day");

                    // 取得した値が有効であれば
                    if (strVal != "")
                    {
                        shime_day = int.Parse(strVal);
                    }
                }
                //日付算出開始
                DateTime last_date = DateTime.MinValue;
                DateTime now_date;
                // Closing day 31 means the calendar month: from the 1st to the last day of the
                // output month.
                if (shime_day == 31)
                {
                    last_date = new DateTime(_outYM.Year, _outYM.Month , 1);
                    now_date = new DateTime(_outYM.Year, _outYM.Month , 1);
                    now_date = now_date.AddMonths(1);
                    now_date = now_date.AddDays(-1);
                }
                else
                {
                    // Finds the closing date in the output month by stepping down until the date
                    // parses. For example, closing day 30 in a 28-day month tries 30, 29 and then
                    // 28.
                    for (int init_day = shime_day; ! DateTime.TryParse (string.Format ("{0:yyyy/MM}/{1}", _outYM, init_day), out now_date); init_day--);
                    // The period starts the day after the closing day in the previous month. For
                    // closing day 20 in month M, the period runs from M-1/21 to M/20. If that
                    // start day does not exist, the period starts on the 1st of the output month
                    // instead.
                    if (! DateTime.TryParse (string.Format ("{0:yyyy/MM}/{1}", this._outYM.AddMonths(-1), (shime_day + 1)), out last_date))
                    {
                        last_date = new DateTime(_outYM.Year, _outYM.Month , 1);
                    }
                }

                //-------丸め込み処理----
                int detail_span = _startSpan;
                // The start settings round the starts of work spans, and the end settings round
                // their ends. Each value from the form is used unless the profile block below
                // overrides it.
                int detail_unit = _startUnit;
                int detail_type = _startType;

                int block_span = _endSpan;
                int block_unit = _endUnit;
                int block_type = _endType;
                bool output_kyukei = _kyukei;
                bool output_detail = _syosai;

                //プロファイルの値を優先
                if (_syukeiSet)
                {
                    // プロファイルから取得
                    CProfile prof = new CProfile();
                    CProfile.ProfileInfo[] profInfo = prof.GetProfileUser (DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, (int)dr["USER_ID"]);
                    string strVal;
                    strVal = prof.GetStringByInfo(profInfo, "round_kaishi_span");
                    if (strVal != "")
                    {
                        detail_span = int.Parse(strVal);
                    }
                    strVal = prof.GetStringByInfo(profInfo, "round_kaishi_unit");
                    if (strVal != "")
                    {
                        detail_unit = int.Parse(strVal);
                    }
                    strVal = prof.GetStringByInfo(profInfo, "round_kaishi_type");
                    if (strVal != "")
                    {
                        detail_type = int.Parse(strVal);
                    }

                    strVal = prof.GetStringByInfo(profInfo, "round_syuryo_span");
                    if (strVal != "")
                    {
                        block_span = int.Parse(strVal);
                    }
                    strVal = prof.GetStringByInfo(profInfo, "round_syuryo_unit");
                    if (strVal != "")
                    {
                        block_unit = int.Parse(strVal);
                    }
                    strVal = prof.GetStringByInfo(profInfo, "round_syuryo_type");
                    if (strVal != "")
                    {
                        block_type = int.Parse(strVal);
                    }

                    strVal = prof.GetStringByInfo (profInfo, "output_kyukei");
                    if (strVal != "")
                    {
                        output_kyukei = bool.Parse (strVal);
                    }
                    strVal = prof.GetStringByInfo (profInfo, "output_detail");
                    if (strVal != "")
                    {
                        output_detail = bool.Parse (strVal);
                    }
                }
                CCalendarBase cCalen = new CCalendarBase();
                // Day entries from the period start to the closing date. hidx numbers the
                // template's day slots from 1.
                CCalendarBase.HizukeInfo[] hizuke_info = cCalen.GetHizukeInfo(last_date, now_date);
                int hidx = 1;
                // The running row count starts at 7. Each detail row and each day slot, used or
                // empty, adds one.
                int row_span = 7;
                foreach (CCalendarBase.HizukeInfo info in hizuke_info)
                {
                    soBlank = soBlank.Replace(String.Format("@@date{0:00}@@", hidx), info.hizuke_value.ToString());

                    ArrayList detail = new ArrayList();
                    bool find_day = false;
                    // Collects this user's spans for this day. The list is grouped by user and
                    // time, so the first mismatch after a match ends the scan.
                    foreach (span_time span in time_array) {
                        //該当ユーザ以外の打刻データは無視
                        if (span.user_id != (int)dr["USER_ID"] || span.date != info.hizuke_date2){
                            if(find_day){
                                break;
                            }
                            continue;
                        }
                        find_day = true;

                        // Gap spans before the first clock span of the day are skipped.
                        if (detail.Count == 0 && span.kinmu_kbn == 0) {
                            continue;
                        }

                        span_time add_span = span;
                        if (detail.Count > 0){
                            span_time last_span = (span_time)detail[detail.Count - 1];
                            if (last_span.kinmu_kbn == span.kinmu_kbn){
                                // Spans of the same kbn that touch end to start merge into one.
                                // For example, 09:00–10:00 and 10:00–12:00 become 09:00–12:00.
                                if ( span.start == last_span.end) {
                                    add_span.start = last_span.start;
                                    detail.RemoveAt(detail.Count - 1);
                                }
                            }
                        }

                        detail.Add (add_span);
                    }

                    // Trailing gaps are dropped, so a day never ends on a break.
                    while (detail.Count != 0 && ((span_time)detail[detail.Count - 1]).kinmu_kbn == 0)
                    {
                        detail.RemoveAt(detail.Count - 1);
                    }

                    ArrayList new_detail = new ArrayList();
                    foreach (span_time span in detail)
                    {
                        // Work spans round their start like a clock-in and their end like a
                        // clock-out. Break spans do the reverse, so the break sits between the
                        // rounded clock times on either side.
                        string start_value;
                        string end_value;
                        if (span.kinmu_kbn != 0){
                            start_value = this.calcRoundTime(span.start, detail_span, detail_unit, detail_type);
                            end_value   = this.calcRoundTime(span.end, block_span, block_unit, block_type);
                        } else {
                            start_value = this.calcRoundTime(span.start, block_span, block_unit, block_type);
                            end_value   = this.calcRoundTime(span.end, detail_span, detail_unit, detail_type);
                        }
                        // A span is kept if either end is missing or its rounded start is still
                        // before its rounded end. Spans that collapse to zero length or less are
                        // dropped.
                        if (start_value == null || end_value == null || string.Compare(start_value, end_value) < 0) {
                            if (new_detail.Count == 0 && span.kinmu_kbn == 0) {
                                continue;
                            }
                            int ii2;

                            // A span whose rounded start and end match an entry already kept is
                            // skipped.
                            for (ii2 = 0; ii2 < new_detail.Count; ii2++) {
                                span_time new_span = (span_time)new_detail[ii2];
                                if (new_span.start == start_value && new_span.end == end_value) {
                                    break;
                                }
                            }

                            if (ii2 >= new_detail.Count) {
                                if (start_value != null && end_value != null){
                                    // A span that overlaps an entry already kept widens that entry
                                    // to the union of both and adds nothing new. The widened entry
                                    // keeps its own kbn. For example, 09:00–12:00 and 11:45–13:00
                                    // give 09:00–13:00.
                                    for (ii2 = 0; ii2 < new_detail.Count; ii2++) {
                                        span_time new_span = (span_time)new_detail[ii2];
                                        if (new_span.start != null && new_span.end != null &&
                                            new_span.start.CompareTo(end_value) < 0 && new_span.end.CompareTo(start_value) > 0) {
                                            new_span.start = (new_span.start.CompareTo(start_value) < 0 ? new_span.start : start_value);
                                            new_span.end   = (new_span.end.CompareTo(end_value) > 0 ? new_span.end : end_value);
                                            new_detail.RemoveAt(ii2);
                                            new_detail.Insert(ii2, new_span);
                                            break;
                                        }
                                    }
                                    if (ii2 < new_detail.Count) {
                                        continue;
                                    }
                                }

                                // This copy carries the rounded times and the original kbn and
                                // date.
                                span_time cSpan = span;
                                cSpan.start = start_value;
                                cSpan.end = end_value;

                                // A span with no start is placed by its end, before the first
                                // entry that ends (or starts) later.
                                if (cSpan.start == null)
                                {
                                    for (ii2 = 0; ii2 < new_detail.Count; ii2++){
                                        span_time nSpan = (span_time)new_detail[ii2];
                                        if ((nSpan.end != null ? nSpan.end : nSpan.start).CompareTo(cSpan.end) > 0){
                                            new_detail.Insert(ii2, cSpan);
                                            break;
                                        }
                                    }
                                    if (ii2 == new_detail.Count)
                                    {
                                        new_detail.Add(cSpan);
                                    }
                                }
                                else
                                {
                                    // Other spans are placed in start order, before the first
                                    // entry that starts (or ends) later. Otherwise they are
                                    // appended.
                                    for (ii2 = 0; ii2 < new_detail.Count; ii2++){
                                        span_time nSpan = (span_time)new_detail[ii2];
                                        if ((nSpan.start != null ? nSpan.start : nSpan.end).CompareTo(cSpan.start) > 0){
                                            new_detail.Insert(ii2, cSpan);
                                            break;
                                        }
                                    }
                                    if (ii2 == new_detail.Count)
                                    {
                                        new_detail.Add(cSpan);
                                    }

                                }
                            }
                        }
                    }

                    // Rounding and merging can leave a break at the end again, so trailing breaks
                    // are trimmed a second time.
                    while (new_detail.Count != 0 && ((span_time)new_detail[new_detail.Count - 1]).kinmu_kbn == 0)
                    {
                        new_detail.RemoveAt(new_detail.Count - 1);
                    }

                    // Detail rows go just before this day's marker comment. comment_start advances
                    // after each row, so the rows keep their list order.
                    int comment_start = soBlank.IndexOf (String.Format("<!-- @@fps_detail{0:00}@@ -->", hidx));
                    int cnt_detail = 0;
                    string date_cls = "xl27";
                    double total_time = 0.0;
                    double work_time = 0.0;

                    string time_start = null;
                    string time_end = null;

                    foreach (span_time item in new_detail){
                        // The day's start is the first start of a non-break span, and its end is
                        // the last end of a non-break span.
                        if (item.kinmu_kbn != 0 && item.start != null && time_start == null){
                            time_start = item.start;
                        }
                        if (item.kinmu_kbn != 0){
                            time_end = item.end;
                        }

                        // total_time sums every complete span. work_time sums only kbn 0 spans,
                        // and the break cell uses it when detail rows are off.
                        if (item.start != null && item.end != null)
                        {
                            DateTime start_time = DateTime.ParseExact(item.start, "yyyyMMddHHmmss", null);
                            DateTime end_time = DateTime.ParseExact(item.end, "yyyyMMddHHmmss", null);
                            total_time += (end_time - start_time).TotalSeconds;
                            if (item.kinmu_kbn == 0)
                            {
                                work_time += (end_time - start_time).TotalSeconds;
                            }
                        }

                        if (output_detail) {

                            string detail_row = soDetail;
                            // The times become day fractions relative to the span's own date.
                            detail_row = detail_row.Replace("@@kaishi@@", this.timeString2doubleString(item.date, item.start));
                            detail_row = detail_row.Replace("@@syuryo@@", this.timeString2doubleString(item.date, item.end));
                            if (item.start != null && item.end != null){
                                // The work cell gets a formula for the cell one to the left minus
                                // the cell two to the left. A span missing an end gets no formula,
                                // and its class switches from xl28d to xl28e.
                                detail_row = detail_row.Replace("@@kinmu@@", "x:fmla='=INDIRECT(\"RC[-1]\",FALSE)-INDIRECT(\"RC[-2]\",FALSE)'");
                            } else {
                                detail_row = detail_row.Replace("@@kinmu@@", "");
                                detail_row = detail_row.Replace("class=xl28d", "class=xl28e");
                            }

                            // Break rows copy the cell one to the left into the break column.
                            if (item.kinmu_kbn == 0){
                                detail_row = detail_row.Replace("@@kyukei@@", "x:fmla='=INDIRECT(\"RC[-1]\",FALSE)'");
                            } else {
                                detail_row = detail_row.Replace("@@kyukei@@", "");
                            }
                            // Only the placeholder that matches the row's kbn gets a formula, and
                            // the rest are cleared. kbn 2 points at RC[-6], since -(2+4) = -6. kbn
                            // -1 points at RC[-11] instead of RC[-3]. A kbn outside -1 to 6 leaves
                            // every one of these cells empty.
                            for(int item_row = -1; item_row <= 6; item_row++){
                                if(item.kinmu_kbn == item_row){
                                    int cell_col = - (item_row + 4);
                                    if (item.kinmu_kbn == -1){
                                       cell_col = -11;
                                    }
                                    detail_row = detail_row.Replace(String.Format("@@syukei-{0}@@", item_row), String.Format("x:fmla='=INDIRECT(\"RC[{0}]\",FALSE)'", cell_col));
                                } else {
                                    detail_row = detail_row.Replace(String.Format("@@syukei-{0}@@", item_row), "");
                                }
                            }

                            // The row count and the running row span grow by one for each inserted
                            // detail row.
                            soBlank = soBlank.Insert(comment_start, detail_row);
                            comment_start += detail_row.Length;
                            row_span++;
                            cnt_detail++;
                        }
                    }

                    // The day's start and end are shown as fractions of the day itself. An empty
                    // start or end leaves the cell blank.
                    soBlank = soBlank.Replace(String.Format("@@kaishi{0:00}@@", hidx), timeString2doubleString(info.hizuke_date2, time_start));
                    soBlank = soBlank.Replace(String.Format("@@syuryo{0:00}@@", hidx), timeString2doubleString(info.hizuke_date2, time_end));
                    soBlank = soBlank.Replace(String.Format("@@date-cls{0:00}@@", hidx), date_cls);
                    // The date cell spans its own row plus one row per detail row.
                    soBlank = soBlank.Replace(String.Format("@@rowspan{0:00}@@", hidx), (cnt_detail + 1).ToString());

                    // With detail rows, the break cell sums the cnt_detail rows below it. Without
                    // detail rows, it gets a number: work_time as a fraction of a day, so 2700
                    // seconds gives 0.03125.
                    if (output_kyukei){
                        if (output_detail){
                            if (cnt_detail > 0) {
                                soBlank = soBlank.Replace(
                                    String.Format("@@kyukei{0:00}@@", hidx), 
                                    String.Format ("x:fmla='=SUM(INDIRECT(ADDRESS(ROW()+1,COLUMN()) & \":\" & ADDRESS(ROW()+{0},COLUMN())))'", cnt_detail));
                            }
                        } else {
                            soBlank = soBlank.Replace(String.Format("@@kyukei{0:00}@@", hidx), String.Format("x:num='{0}'", work_time / 60 / 60 / 24));
                        }
                    }
                    // Clears the break placeholder in every case not filled above, such as breaks
                    // turned off or no detail rows.
                    soBlank = soBlank.Replace(String.Format("@@kyukei{0:00}@@", hidx), "");
                    hidx++;
                    row_span++;
                }
                // Blanks the unused day slots up to the template's 31. With at most 31 day
                // entries, the total comes to 38 plus one per detail row.
                for (; hidx <= 31; hidx++){
                    soBlank = soBlank.Replace(String.Format("@@date{0:00}@@", hidx), "");
                    soBlank = soBlank.Replace(String.Format("@@date-cls{0:00}@@", hidx), "xl27");
                    soBlank = soBlank.Replace(String.Format("@@rowspan{0:00}@@", hidx), "1");
                    soBlank = soBlank.Replace(String.Format("@@kaishi{0:00}@@", hidx), "");
                    soBlank = soBlank.Replace(String.Format("@@syuryo{0:00}@@", hidx), "");
                    soBlank = soBlank.Replace(String.Format("@@kyukei{0:00}@@", hidx), "");
                    soBlank = soBlank.Replace(String.Format("@@biko{0:00}@@", hidx), "");
                    row_span++;
                }
                soBlank = soBlank.Replace("@@total@@", row_span.ToString());

                // Inside the template copy of the detail block, markers next to "--" become "-- ".
                // Every other @@style@@ becomes empty when detail rows are output, or a space when
                // they are not.
                string replace_style = soDetail;
                replace_style = replace_style.Replace("--@@style@@", "-- ");
                replace_style = replace_style.Replace("@@style@@--", "-- ");
                soBlank = soBlank.Replace(soDetail, replace_style);

                if (output_detail) {
                    soBlank = soBlank.Replace ("@@style@@", "");
                } else {
                    soBlank = soBlank.Replace ("@@style@@", " ");
                }

                if (this._excel2007) {
                    // For the 2007 option the HTML is wrapped as a MIME single-file page. Every
                    // "=" becomes "=3D" as quoted-printable requires. This has to run after all
                    // formulas are inserted, because they contain "=", and before the MIME header
                    // is put in front, whose own "=" stays.
                    soBlank = soBlank.Replace("=", "=3D");
                    soBlank = "MIME-Version: 1.0\r\nX-Document-Type: Worksheet\r\nContent-Transfer-Encoding: quoted-printable\r\nContent-Type: text/html; charset=\"" + Encoding.Default.WebName + "\"\r\n\r\n" + soBlank;
                }

                // The timestamped subfolder is created when the first user is written, and all
                // users share it.
                if (TIME_SUB_DIR == null) {
                    TIME_SUB_DIR = _outDir;
                    TIME_SUB_DIR += "\\" + soTmp;
                    if (! Directory.Exists (TIME_SUB_DIR)) {
                        Directory.CreateDirectory (TIME_SUB_DIR);
                    }
                }

                // Users with a group go into a subfolder named after it.
                string OUT_DIR = TIME_SUB_DIR;
                if (group != "") {
                    OUT_DIR += ("\\" + group);
                    if (! Directory.Exists (OUT_DIR)) {
                        Directory.CreateDirectory (OUT_DIR);
                    }
                }

                // Written in the system's encoding with no byte-order mark (the .mht header names it).
                File.WriteAllBytes(OUT_DIR + "\\" + file_no.ToString().PadLeft(num_width, '0') + "_" + sUI.user_name + strFileSpec, Encoding.Default.GetBytes(soBlank));
                // Numbers run in user-list order and are padded to num_width digits.
                file_no++;
                stepProgress();
            }

            // TIME_SUB_DIR stays null only when the user list is empty, and then no folder is
            // opened.
            if (TIME_SUB_DIR != null) {
                // Where no program opens folders, the folder is not opened.
                try { Process.Start(TIME_SUB_DIR); } catch (System.ComponentModel.Win32Exception) { }
            }

            // Completion is sent back to the UI thread through Invoke, as the progress is.
            this.Invoke(new EventEndOutput(onEndOutput));
        }

        /// <summary>
        /// 出力終了処理
        /// </summary>
        private void onEndOutput()
        {
            // Runs on the UI thread through Invoke and re-enables the controls that btnOk_Click
            // disabled.
            this.setControlEnable(true);
            this.prgOutput.Visible = false;

            MessageBox.Show(this, "出力しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The worker is still alive, blocked in Invoke, at this point. Clearing the field
            // before setting DialogResult lets OnClosing allow the close that DialogResult
            // triggers.
            this._thOutput = null;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 出力スレッドからプログレスバーの範囲と値を画面のスレッドで設定し、設定前の値を返す
        /// </summary>
        private int setProgress(int maximum, int value)
        {
            // Invoke returns the boxed int from setProgressBar, so the worker gets back the value
            // that was there before.
            return (int)this.Invoke(new EventSetProgress(setProgressBar), maximum, value);
        }

        /// <summary>
        /// プログレスバーの範囲と値を設定し、設定前の値を返す（画面のスレッドで呼ぶ）
        /// </summary>
        private int setProgressBar(int maximum, int value)
        {
            // Maximum is set before Value, so a value up to the new Maximum is accepted.
            int before = this.prgOutput.Value;
            this.prgOutput.Maximum = maximum;
            this.prgOutput.Value = value;
            return before;
        }

        /// <summary>
        /// 出力スレッドからプログレスバーを画面のスレッドで一つ進める
        /// </summary>
        private void stepProgress()
        {
            // Advances by Step, which btnOk_Click set to 1.
            this.Invoke(new MethodInvoker(this.prgOutput.PerformStep));
        }

        /// <summary>
        /// 指定した単位・間隔・方法で時刻を丸める
        /// </summary>
        private string calcRoundTime (string tm, int span, int unit, int type)
        {
            // A missing stamp stays missing, and callers treat null as "no time".
            if (tm == null)
            {
                return null;
            }

            int hour   = int.Parse (tm.Substring (8, 2));
            int minute = int.Parse (tm.Substring (10, 2));
            int second = int.Parse (tm.Substring (12, 2));

            // Both tests depend on how the unit constants are ordered in the enum.
            if (span > 1 && unit < (int)DakokuCom.SYUKEI_ROUND_UNIT.SYUKEI_ROUND_UNIT_SECOND)
            {
                // 時間は分以上で丸め時間が２以上の場合、秒はゼロ
                second = 0;
            }

            if (span > 1 && unit < (int)DakokuCom.SYUKEI_ROUND_UNIT.SYUKEI_ROUND_UNIT_MINUTE)
            {
                // 時間は時以上で丸め時間が２以上の場合、分はゼロ
                minute = 0;
            }

            // Seconds since midnight of the stamp's day.
            int value = (int)hour * 60 * 60 + (int)minute * 60 + (int)second;

            int denominator = 0;
            switch (unit) {
                case (int)DakokuCom.SYUKEI_ROUND_UNIT.SYUKEI_ROUND_UNIT_HOUR:
                    // 分母 時間
                    denominator = span * 60 * 60;
                    break;
                case (int)DakokuCom.SYUKEI_ROUND_UNIT.SYUKEI_ROUND_UNIT_MINUTE:
                    // 分母 分
                    denominator = span * 60;
                    break;
                case (int)DakokuCom.SYUKEI_ROUND_UNIT.SYUKEI_ROUND_UNIT_SECOND:
                    // 分母 秒
                    denominator = span;
                    break;
            }

            // Up adds denominator-1, Near adds half, Down adds nothing, and the integer division
            // then floors. For 09:37:00 with 15 minutes: value 34620, denominator 900. Up gives
            // 35519/900 = 39, which is 09:45. Near gives 35070/900 = 38, which is 09:30. Down
            // gives 38, which is also 09:30.
            switch (type) {
                case (int)DakokuCom.SYUKEI_ROUND_TYPE.SYUKEI_ROUND_TYPE_UP:
                    // 切り上げ
                    value += denominator - 1;
                    break;
                case (int)DakokuCom.SYUKEI_ROUND_TYPE.SYUKEI_ROUND_TYPE_NEAR:
                    // 四捨五入
                    value += denominator / 2;
                    break;
                case (int)DakokuCom.SYUKEI_ROUND_TYPE.SYUKEI_ROUND_TYPE_DOWN:
                    // 切り捨て
                    break;
            }

            value = value / denominator;
            value = value * denominator;

            // Rebuilds the stamp from the date part plus the rounded seconds. Rounding up at the
            // end of the day can roll over to the next date.
            DateTime output_time = DateTime.ParseExact (tm.Substring (0, 8), "yyyyMMdd", null);
            output_time = output_time.AddSeconds (value);

            return string.Format ("{0:yyyyMMddHHmmss}", output_time);
        }

        /// <summary>
        /// 時間文字列を基準日からの日数(小数)の文字列に変換
        /// </summary>
        private string timeString2doubleString (string bs, string tm)
        {
            // Hours, minutes and seconds become a fraction of a day, plus the whole days between
            // bs and the stamp's date. 13:30:00 on the same day gives 13/24 + 30/1440 = 0.5625,
            // and on the next day it gives 1.5625.
            double value = 0.0;
            if (tm != null)
            {
                value += (double)int.Parse (tm.Substring (8, 2)) / 24;
                value += (double)int.Parse (tm.Substring (10, 2)) / 1440;
                value += (double)int.Parse (tm.Substring (12, 2)) / 86400;
                
                DateTime data1 = DateTime.ParseExact (bs, "yyyyMMdd", null);
                DateTime data2 = DateTime.ParseExact (tm.Substring (0, 8), "yyyyMMdd", null);

                value += (data2 - data1).TotalDays;
                return value.ToString();
            }
            else
            {
                // A missing time yields an empty cell value.
                return "";
            }
        }
        #endregion

        #region 定義体

        /// <summary>
        /// 出力対象開始時間情報
        /// </summary>
        private struct span_time
        {
            /// <summary>
            /// Entries are copied by value, so an element changed in a list must be written back
            /// with RemoveAt and Insert.
            /// </summary>
            public int user_id;
            /// <summary>
            /// The yyyyMMdd prefix of start, or of end when start is null, used to group spans by
            /// day.
            /// </summary>
            public string date;
            /// <summary>
            /// Start and end are 14-digit yyyyMMddHHmmss stamps or null. Their fixed width lets
            /// string comparison follow time order.
            /// </summary>
            public string start;
            public string end;
            /// <summary>
            /// -1 marks an unclaimed clock span, 0 a gap or break, and any other value the kbn of
            /// the shift detail that claimed it.
            /// </summary>
            public int kinmu_kbn;
            /// <summary>
            /// 同デバック用情報の出力
            /// </summary>
            public override string ToString()
            {
                // Lists all five fields in one line, with null fields left empty.
                return "{user_id=" + this.user_id + ",date=" + this.date + ",start=" + this.start + ",end=" + this.end + ",kinmu_kbn=" + this.kinmu_kbn + "}";
            }
        }

        /// <summary>
        /// 出力終了イベント
        /// </summary>
        private delegate void EventEndOutput ();

        /// <summary>
        /// プログレスバーの範囲と値を設定するデリゲート
        /// </summary>
        private delegate int EventSetProgress(int maximum, int value);

        #endregion

    }
}
