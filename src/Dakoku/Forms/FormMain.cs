/*
 * Runs the time-clock screen. Card-reader events are passed onto the UI thread, and each card
 * touch records a stamp for the matching user, then updates the attendance grid, the message and
 * the sound. A one-second timer drives the clock, a once-a-minute rebuild of the attendance list
 * with break detection, the daily backup attempt and a license warning when the date changes. Card
 * polling and the timer are stopped while the administrator dialogs are open, and both are started
 * again afterward unless the form is closing.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using jp.dip.pellara.FeLiCa;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// メイン画面（打刻画面）
    /// カードをかざすと出勤・退勤を交互に打刻し、出勤者一覧・メッセージ・音で知らせる。
    /// </summary>
    public class FormMain : SubFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblClock;
        private Label lblStatus;
        private Label lblMessage;
        /// <summary>
        /// Bound to a DataView of the GET_USER_KINTA_LIST table by RefreshKintai; columns are fixed
        /// in the designer because AutoGenerateColumns is off.
        /// </summary>
        private DataGridView dgvKintai;
        private DataGridViewTextBoxColumn USER_NAME;
        private DataGridViewTextBoxColumn GROUP_NAME;
        private DataGridViewTextBoxColumn MEISYO;
        private DataGridViewTextBoxColumn DISP_SYUKIN;
        private DataGridViewTextBoxColumn DISP_TAIKIN;
        private Label lblToukei;
        private Button btnKanri;
        private Timer timer;

        /// <summary>
        /// カードリーダー
        /// </summary>
        private Felica felica;

        //最後に一覧を作り直した分
        private DateTime _lastRefresh = DateTime.MinValue;
        //最後にライセンス警告を確認した日
        private DateTime _lastLicenseCheck = DateTime.Today;
        //最後に自動バックアップした日
        private DateTime _lastBackUp = DateTime.MinValue;
        //前回表示した一覧で休憩中だったユーザー
        private ArrayList _kyukeiUsers = new ArrayList();

        /// <summary>
        /// 画面区分を指定して画面を作成する
        /// </summary>
        /// <param name="screenType">画面区分</param>
        public FormMain(int screenType) : base(screenType)
        {
            InitializeComponent();
            this.ShowInTaskbar = true;
            AddSystemMenu();
        }

        /// <summary>
        /// 画面ロード：出勤者一覧・時計を表示し、カードの読み取りと時計を始める
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
            // Rebuilding here stamps _lastRefresh, so the first timer tick does not rebuild again
            // within the same minute.
            RefreshKintai(true);
            BackUp(DateTime.Now);
            ShowClock();
            StartFelica();
            this.timer.Start();
        }

        #region ＦｅＬｉＣａ
        /// <summary>
        /// ポーリング開始・イベント登録
        /// </summary>
        private void StartFelica()
        {
            // The same instance is reused on every start, so StopFelica must remove exactly the
            // handlers added here before StartFelica runs again; otherwise each card would be
            // handled twice.
            felica = Felica.Instance;
            felica.FelicaCardChange += new EventDelegate(felicaChange);
            felica.FelicaPortErr += new ErrDelegate(felicaErr);
            felica.FelicaSystemReturn += new SysDelegate(felicaSystemReturn);
            felica.IsPolling = true;
        }

        /// <summary>
        /// ポーリング停止・イベント解除（カードを読む子画面を開く前）
        /// </summary>
        private void StopFelica()
        {
            felica.IsPolling = false;
            // Removing with a new delegate works because delegates compare equal when they share
            // target and method.
            felica.FelicaCardChange -= new EventDelegate(felicaChange);
            felica.FelicaPortErr -= new ErrDelegate(felicaErr);
            felica.FelicaSystemReturn -= new SysDelegate(felicaSystemReturn);
        }

        /// <summary>
        /// カードが変わった（画面のスレッドで打刻する）
        /// </summary>
        private void felicaChange(string idm)
        {
            // Reader events can arrive off the UI thread; BeginInvoke moves the work onto it but
            // needs a window handle, so events before the handle exists or after it is destroyed
            // are dropped.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new EventDelegate(TouchNow), idm);
            }
        }

        /// <summary>
        /// カードリーダーのエラー
        /// </summary>
        private void felicaErr()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(ShowFelicaErr));
            }
        }

        /// <summary>
        /// カードリーダーの復帰
        /// </summary>
        private void felicaSystemReturn()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(ShowFelicaSet));
            }
        }

        /// <summary>
        /// カードリーダーのエラーを表示する
        /// </summary>
        private void ShowFelicaErr()
        {
            this.lblStatus.Text = DakokuCom.MSG_FELICA_ERR;
        }

        /// <summary>
        /// カードを待っていることを表示する
        /// </summary>
        private void ShowFelicaSet()
        {
            this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
        }

        /// <summary>
        /// 今の時刻で打刻する
        /// </summary>
        private void TouchNow(string idm)
        {
            Touch(idm, DateTime.Now);
        }
        #endregion

        /// <summary>
        /// カードがかざされた（空ならカードが離れた）
        /// </summary>
        public void Touch(string idm, DateTime now)
        {
            // An empty ID marks the card being lifted, which only resets the status line.
            if (idm == "")
            {
                this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
                return;
            }
            this.lblStatus.Text = DakokuCom.MSG_FELICA_ON;

            UserInfo user = new UserInfo();
            user.clear();
            // Only users found under the user authority type can stamp; an unknown card clears the
            // previous greeting and shows the not-registered status.
            if (!new CUserInfo().GetUserFromFelicaID(idm, DakokuCom.AUTHORITY_TYPE_USER, ref user))
            {
                this.lblMessage.Text = "";
                this.lblStatus.Text = DakokuCom.MSG_FELICA_NON;
                return;
            }

            //当日最初の出勤か（出勤者一覧の出勤時刻が今日でない）
            bool blFirst = true;
            DataSet ds = new DataSet();
            new CViewInfo().GetKintaiList(ref ds);
            // If the user has no row, blFirst stays true; with several rows the last one decides.
            // For example, SYUKIN_TIME "20240105..." against today's prefix "20240105" means the
            // user already clocked in today, so blFirst is false.
            foreach (DataRow dr in ds.Tables["GET_USER_KINTA_LIST"].Select("USER_ID = " + user.user_id))
            {
                blFirst = !dr["SYUKIN_TIME"].ToString().StartsWith(now.ToString("yyyyMMdd"));
            }

            CDakokuInfo dakoku = new CDakokuInfo();
            dakoku.BeginTransaction();
            // The returned kind is the state that was stamped. A value of zero or less means
            // nothing was recorded, and the whole transaction is undone together with the list
            // update.
            int kind = dakoku.SetDakoku(user.user_id, now);
            if (kind <= 0 || !dakoku.SetKintaiList(user.user_id, kind, now, blFirst))
            {
                dakoku.Rollback();
                //同じ秒の打刻は二重打刻として無視する
                return;
            }
            dakoku.Commit();

            SoundInfo sound = new SoundInfo();
            sound.clear();
            // Default texts are filled first so that GetAllMySoundInfo can override only the
            // entries the user has configured.
            sound.strMsg_in_1st = DakokuCom.DEFAULT_IN_1ST_MSG;
            sound.strMsg_in_2nd = DakokuCom.DEFAULT_IN_2ND_MSG;
            sound.strMsg_out = DakokuCom.DEFAULT_OUT_MSG;
            CSoundInfo objSound = new CSoundInfo();
            objSound.GetAllMySoundInfo(ref user, ref sound);

            string msg = sound.strMsg_out;
            string wave = sound.strWave_out;
            // Any kind other than clock-in uses the clock-out sound and message; a clock-in picks
            // the first or later greeting by blFirst.
            if (kind == DakokuCom.KINTAI_SHUKIN)
            {
                wave = sound.strWave_in;
                if (blFirst)
                {
                    msg = sound.strMsg_in_1st;
                }
                else
                {
                    msg = sound.strMsg_in_2nd;
                }
            }
            this.lblMessage.Text = user.user_name + "さん　" + GetStateName(kind) + " " + now.ToString("HH:mm") + "　" + msg;
            objSound.Play(wave);

            // No rebuild here, so a stamp only re-reads the list and never plays the break sound.
            RefreshKintai(false);
        }

        /// <summary>
        /// 状態の名称（名称マスター）
        /// </summary>
        private string GetStateName(int kind)
        {
            // Looks the kind up in the name master on each call; an unknown kind yields an empty
            // name in the message.
            foreach (CDbConfig.MeisyoInfo info in new CDbConfig().GetMeisyo(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUTAI))
            {
                if (info.meisyo_id == kind)
                {
                    return info.meisyo;
                }
            }
            return "";
        }

        /// <summary>
        /// 出勤者一覧の表示（rebuild なら勤怠リストを作り直す：自動休憩を含む）
        /// </summary>
        private void RefreshKintai(bool rebuild)
        {
            CDbConfig conf = new CDbConfig();
            if (rebuild)
            {
                conf.CreateKintaiList();
                _lastRefresh = DateTime.Now;
            }
            DataSet ds = new DataSet();
            new CViewInfo().GetKintaiList(ref ds);
            DataView view = ds.Tables["GET_USER_KINTA_LIST"].DefaultView;
            // The sort column is applied only when the setting says so; otherwise the table's own
            // order is shown.
            if (conf.chkSort())
            {
                view.Sort = "SYUKIN_MAX_TIME DESC";
            }
            this.dgvKintai.DataSource = view;
            //休憩中のユーザーを覚え、作り直しで新たに休憩に入ったユーザーがいれば休憩の音を鳴らす
            ArrayList kyukei = new ArrayList();
            bool blNew = false;
            foreach (DataRow dr in ds.Tables["GET_USER_KINTA_LIST"].Select("DIV_WORK = " + DakokuCom.KINTAI_KYUKEI))
            {
                kyukei.Add(dr["USER_ID"]);
                // The break sound plays only when a rebuild finds a user who was not on break in
                // the previous refresh. The set is replaced on every call, rebuild or not.
                blNew |= !_kyukeiUsers.Contains(dr["USER_ID"]);
            }
            if (rebuild && blNew)
            {
                new CSoundInfo().PlayRestSound();
            }
            _kyukeiUsers = kyukei;

            ArrayList msgs = new CViewInfo().GetToukeiMsg();
            // Statistics messages are shown on one line, joined by full-width spaces.
            this.lblToukei.Text = string.Join("　", (string[])msgs.ToArray(typeof(string)));
        }

        /// <summary>
        /// 時計を表示する
        /// </summary>
        private void ShowClock()
        {
            // The ja-JP culture makes "ddd" produce the Japanese weekday.
            this.lblClock.Text = DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss", new System.Globalization.CultureInfo("ja-JP"));
        }

        /// <summary>
        /// 毎秒：時計、一分ごとの一覧と自動バックアップ、日付が変わったらライセンスの警告
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            ShowClock();
            DateTime now = DateTime.Now;
            //一分ごとに一覧を作り直す（自動休憩）
            if (now.Minute != _lastRefresh.Minute || now - _lastRefresh > TimeSpan.FromMinutes(1))
            {
                RefreshKintai(true);
                // BackUp is checked on every rebuild but does work at most once a day.
                BackUp(now);
            }
            //日付が変わったらライセンスの警告
            if (now.Date != _lastLicenseCheck)
            {
                _lastLicenseCheck = now.Date;
                new CLicenseInfo().DispLicenseInfo(false, this);
            }
        }

        /// <summary>
        /// 毎日、設定された時刻に自動バックアップを行う
        /// </summary>
        private void BackUp(DateTime now)
        {
            // _lastBackUp holds the date of the last backup, so later calls on the same day return
            // at once.
            if (_lastBackUp == now.Date)
            {
                return;
            }
            DataSet ds = new DataSet();
            CDbConfig conf = new CDbConfig();
            if (!conf.GetBackUpInfo(ref ds))
            {
                return;
            }
            string path = "";
            int span = -1;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["column_name"].ToString() == "dbbackup_span")
                {
                    // dbbackup_span is compared to the hour of the day. For example, 3 runs the
                    // backup at the first check between 3:00 and 3:59.
                    span = int.Parse(dr["column_value"].ToString());
                }
                else if (dr["column_name"].ToString() == "dbbackup_path")
                {
                    path = dr["column_value"].ToString();
                }
            }
            if (span == now.Hour && path != "")
            {
                _lastBackUp = now.Date;
                conf.StartBackUp(path);
            }
        }

        /// <summary>
        /// 管理者カードを確認して管理者メニューを開く
        /// </summary>
        private void btnKanri_Click(object sender, EventArgs e)
        {
            // Polling and the timer are stopped so that the card-check and management dialogs can
            // read cards, and no background rebuild runs while they are open.
            StopFelica();
            this.timer.Stop();
            DialogResult dr = DialogResult.Cancel;
            FormFelicaChk chk = new FormFelicaChk(DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_KANRI);
            if (chk.ShowDialog(this) == DialogResult.OK)
            {
                FormManage f = new FormManage();
                // dr stays Cancel unless the card check succeeds and the management screen returns
                // its own result.
                dr = f.ShowDialog(this);
                f.Dispose();
            }
            chk.Dispose();

            // Retry closes the form without restarting polling or the timer.
            if (dr == DialogResult.Retry)
            {
                //リストア・初期化は次回起動時に行う
                this.Close();
                return;
            }
            // The data may have changed in the management screen, so the list is rebuilt before
            // card reading resumes.
            RefreshKintai(true);
            this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
            this.lblMessage.Text = "";
            StartFelica();
            this.timer.Start();
        }

        /// <summary>
        /// 閉じたら時計とカードの読み取りを止める
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.timer.Stop();
            // felica is null when the form closes before Load has started the reader.
            if (felica != null)
            {
                StopFelica();
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblClock = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.dgvKintai = new System.Windows.Forms.DataGridView();
            this.USER_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GROUP_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MEISYO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DISP_SYUKIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DISP_TAIKIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblToukei = new System.Windows.Forms.Label();
            this.btnKanri = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKintai)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClock
            // 
            this.lblClock.Font = new System.Drawing.Font("MS UI Gothic", 24F);
            this.lblClock.Location = new System.Drawing.Point(12, 9);
            this.lblClock.Name = "lblClock";
            this.lblClock.Size = new System.Drawing.Size(560, 40);
            this.lblClock.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("MS UI Gothic", 14F);
            this.lblStatus.ForeColor = System.Drawing.Color.Navy;
            this.lblStatus.Location = new System.Drawing.Point(12, 55);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(760, 44);
            this.lblStatus.TabIndex = 1;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("MS UI Gothic", 18F);
            this.lblMessage.ForeColor = System.Drawing.Color.DarkRed;
            this.lblMessage.Location = new System.Drawing.Point(12, 100);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(760, 40);
            this.lblMessage.TabIndex = 2;
            // 
            // dgvKintai
            // 
            this.dgvKintai.AllowUserToAddRows = false;
            this.dgvKintai.AllowUserToDeleteRows = false;
            this.dgvKintai.AutoGenerateColumns = false;
            this.dgvKintai.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.USER_NAME,
            this.GROUP_NAME,
            this.MEISYO,
            this.DISP_SYUKIN,
            this.DISP_TAIKIN});
            this.dgvKintai.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.dgvKintai.Location = new System.Drawing.Point(12, 145);
            this.dgvKintai.Name = "dgvKintai";
            this.dgvKintai.ReadOnly = true;
            this.dgvKintai.RowHeadersVisible = false;
            this.dgvKintai.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvKintai.Size = new System.Drawing.Size(760, 340);
            this.dgvKintai.TabIndex = 3;
            // 
            // USER_NAME
            // 
            this.USER_NAME.DataPropertyName = "USER_NAME";
            this.USER_NAME.HeaderText = "氏名";
            this.USER_NAME.Name = "USER_NAME";
            this.USER_NAME.Width = 240;
            // 
            // GROUP_NAME
            // 
            this.GROUP_NAME.DataPropertyName = "GROUP_NAME";
            this.GROUP_NAME.HeaderText = "所属";
            this.GROUP_NAME.Name = "GROUP_NAME";
            this.GROUP_NAME.Width = 170;
            // 
            // MEISYO
            // 
            this.MEISYO.DataPropertyName = "MEISYO";
            this.MEISYO.HeaderText = "状態";
            this.MEISYO.Name = "MEISYO";
            this.MEISYO.Width = 110;
            // 
            // DISP_SYUKIN
            // 
            this.DISP_SYUKIN.DataPropertyName = "DISP_SYUKIN";
            this.DISP_SYUKIN.HeaderText = "出勤";
            this.DISP_SYUKIN.Name = "DISP_SYUKIN";
            this.DISP_SYUKIN.Width = 110;
            // 
            // DISP_TAIKIN
            // 
            this.DISP_TAIKIN.DataPropertyName = "DISP_TAIKIN";
            this.DISP_TAIKIN.HeaderText = "退勤";
            this.DISP_TAIKIN.Name = "DISP_TAIKIN";
            this.DISP_TAIKIN.Width = 110;
            // 
            // lblToukei
            // 
            this.lblToukei.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblToukei.Location = new System.Drawing.Point(12, 495);
            this.lblToukei.Name = "lblToukei";
            this.lblToukei.Size = new System.Drawing.Size(620, 50);
            this.lblToukei.TabIndex = 4;
            // 
            // btnKanri
            // 
            this.btnKanri.Location = new System.Drawing.Point(642, 495);
            this.btnKanri.Name = "btnKanri";
            this.btnKanri.Size = new System.Drawing.Size(130, 40);
            this.btnKanri.TabIndex = 5;
            this.btnKanri.Text = "管理者メニュー";
            this.btnKanri.Click += new System.EventHandler(this.btnKanri_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(784, 550);
            this.Controls.Add(this.lblClock);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.dgvKintai);
            this.Controls.Add(this.lblToukei);
            this.Controls.Add(this.btnKanri);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打刻";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKintai)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
