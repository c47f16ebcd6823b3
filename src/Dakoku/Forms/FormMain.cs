using System;
using System.Collections;
using System.Data;
using System.Drawing;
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
        private Felica felica;
        private Label lblClock;
        private Label lblStatus;
        private Label lblMessage;
        private Label lblToukei;
        private DataGridView dgvKintai;
        private Button btnKanri;
        private Timer timer;

        //最後に一覧を作り直した分
        private DateTime _lastRefresh = DateTime.MinValue;
        //最後にライセンス警告を確認した日
        private DateTime _lastLicenseCheck = DateTime.Today;
        //最後に自動バックアップした日
        private DateTime _lastBackUp = DateTime.MinValue;
        //前回作り直した一覧で休憩中だったユーザー
        private ArrayList _kyukeiUsers = new ArrayList();

        public FormMain(int screenType) : base(screenType)
        {
            InitializeComponent();
            this.ShowInTaskbar = true;
            AddSystemMenu();
        }

        private void InitializeComponent()
        {
            this.lblClock = new Label() { Name = "lblClock", Font = new Font("MS UI Gothic", 24F), Location = new Point(12, 9), Size = new Size(560, 40) };
            this.lblStatus = new Label() { Name = "lblStatus", Font = new Font("MS UI Gothic", 14F), Location = new Point(12, 55), Size = new Size(760, 44), ForeColor = Color.Navy };
            this.lblMessage = new Label() { Name = "lblMessage", Font = new Font("MS UI Gothic", 18F), Location = new Point(12, 100), Size = new Size(760, 40), ForeColor = Color.DarkRed };
            this.dgvKintai = new DataGridView()
            {
                Name = "dgvKintai", Location = new Point(12, 145), Size = new Size(760, 340), ReadOnly = true,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false,
                Font = new Font("MS UI Gothic", 12F),
            };
            AddColumn("USER_NAME", "氏名", 240);
            AddColumn("GROUP_NAME", "所属", 170);
            AddColumn("MEISYO", "状態", 110);
            AddColumn("DISP_SYUKIN", "出勤", 110);
            AddColumn("DISP_TAIKIN", "退勤", 110);
            this.lblToukei = new Label() { Name = "lblToukei", Font = new Font("MS UI Gothic", 12F), Location = new Point(12, 495), Size = new Size(620, 50) };
            this.btnKanri = new Button() { Name = "btnKanri", Text = "管理者メニュー", Location = new Point(642, 495), Size = new Size(130, 40) };
            this.btnKanri.Click += new EventHandler(this.btnKanri_Click);
            this.timer = new Timer() { Interval = 1000 };
            this.timer.Tick += new EventHandler(this.timer_Tick);

            this.ClientSize = new Size(784, 550);
            this.Controls.AddRange(new Control[] { lblClock, lblStatus, lblMessage, dgvKintai, lblToukei, btnKanri });
            this.Text = "打刻";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FormMain_Load);
            this.FormClosed += new FormClosedEventHandler(this.FormMain_FormClosed);
        }

        private void AddColumn(string name, string header, int width)
        {
            this.dgvKintai.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = name, Name = name, HeaderText = header, Width = width });
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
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
            felica.FelicaCardChange -= new EventDelegate(felicaChange);
            felica.FelicaPortErr -= new ErrDelegate(felicaErr);
            felica.FelicaSystemReturn -= new SysDelegate(felicaSystemReturn);
        }

        private void felicaChange(string idm)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate { Touch(idm, DateTime.Now); });
            }
        }

        private void felicaErr()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = DakokuCom.MSG_FELICA_ERR; });
            }
        }

        private void felicaSystemReturn()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)delegate { this.lblStatus.Text = DakokuCom.MSG_FELICA_SET; });
            }
        }
        #endregion

        /// <summary>
        /// カードがかざされた（空ならカードが離れた）
        /// </summary>
        public void Touch(string idm, DateTime now)
        {
            if (idm == "")
            {
                this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
                return;
            }
            this.lblStatus.Text = DakokuCom.MSG_FELICA_ON;

            UserInfo user = new UserInfo();
            user.clear();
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
            foreach (DataRow dr in ds.Tables["GET_USER_KINTA_LIST"].Select("USER_ID = " + user.user_id))
            {
                blFirst = !dr["SYUKIN_TIME"].ToString().StartsWith(now.ToString("yyyyMMdd"));
            }

            CDakokuInfo dakoku = new CDakokuInfo();
            dakoku.BeginTransaction();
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
            sound.strMsg_in_1st = DakokuCom.DEFAULT_IN_1ST_MSG;
            sound.strMsg_in_2nd = DakokuCom.DEFAULT_IN_2ND_MSG;
            sound.strMsg_out = DakokuCom.DEFAULT_OUT_MSG;
            CSoundInfo objSound = new CSoundInfo();
            objSound.GetAllMySoundInfo(ref user, ref sound);

            string msg = kind == DakokuCom.KINTAI_SHUKIN ? (blFirst ? sound.strMsg_in_1st : sound.strMsg_in_2nd) : sound.strMsg_out;
            this.lblMessage.Text = user.user_name + "さん　" + GetStateName(kind) + " " + now.ToString("HH:mm") + "　" + msg;
            objSound.Play(kind == DakokuCom.KINTAI_SHUKIN ? sound.strWave_in : sound.strWave_out);

            RefreshKintai(false);
        }

        /// <summary>
        /// 状態の名称（名称マスター）
        /// </summary>
        private string GetStateName(int kind)
        {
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
            if (conf.chkSort())
            {
                view.Sort = "SYUKIN_MAX_TIME DESC";
            }
            this.dgvKintai.DataSource = view;
            if (rebuild)
            {
                //新たに休憩に入ったユーザーがいれば休憩の音を鳴らす
                ArrayList kyukei = new ArrayList();
                bool blNew = false;
                foreach (DataRow dr in ds.Tables["GET_USER_KINTA_LIST"].Select("DIV_WORK = " + DakokuCom.KINTAI_KYUKEI))
                {
                    kyukei.Add(dr["USER_ID"]);
                    blNew |= !_kyukeiUsers.Contains(dr["USER_ID"]);
                }
                if (blNew)
                {
                    new CSoundInfo().PlayRestSound();
                }
                _kyukeiUsers = kyukei;
            }

            ArrayList msgs = new CViewInfo().GetToukeiMsg();
            this.lblToukei.Text = string.Join("　", (string[])msgs.ToArray(typeof(string)));
        }

        private void ShowClock()
        {
            this.lblClock.Text = DateTime.Now.ToString("yyyy/MM/dd (ddd) HH:mm:ss", new System.Globalization.CultureInfo("ja-JP"));
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            ShowClock();
            DateTime now = DateTime.Now;
            //一分ごとに一覧を作り直す（自動休憩）
            if (now.Minute != _lastRefresh.Minute || now - _lastRefresh > TimeSpan.FromMinutes(1))
            {
                RefreshKintai(true);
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
            StopFelica();
            this.timer.Stop();
            DialogResult dr = DialogResult.Cancel;
            FormFelicaChk chk = new FormFelicaChk(DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_KANRI);
            if (chk.ShowDialog(this) == DialogResult.OK)
            {
                FormManage f = new FormManage();
                dr = f.ShowDialog(this);
                f.Dispose();
            }
            chk.Dispose();

            if (dr == DialogResult.Retry)
            {
                //リストア・初期化は次回起動時に行う
                this.Close();
                return;
            }
            RefreshKintai(true);
            this.lblStatus.Text = DakokuCom.MSG_FELICA_SET;
            this.lblMessage.Text = "";
            StartFelica();
            this.timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.timer.Stop();
            if (felica != null)
            {
                StopFelica();
            }
        }
    }
}
