/*
 * Starts the time-clock application around a FeliCa card reader and a database. A launch with no
 * arguments is allowed only once at a time through a named mutex. It opens the reader, settings
 * and database, then runs any pending version upgrade, reset and restore. Next it makes sure an
 * administrator is registered before showing license information and the main screen. A
 * "-user-show" argument instead opens only a card check followed by a personal view of stamps.
 * Both paths end by stopping polling, closing the reader and closing the database.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using VB = Microsoft.VisualBasic;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.FeLiCa;

namespace jp.dip.pellara.Dakoku.Forms
{
    internal static class Program
    {
        /// <summary>
        /// Stored in a static field so the mutex stays referenced, and so held, while the process
        /// runs.
        /// </summary>
        private static Mutex _mutex = null;
        
        [STAThread]
        static void Main(string[] args)
        {
            // Only the no-argument launch is limited to one instance; a "-user-show" launch skips
            // this check. WaitOne(0, false) returns at once and is false when another process
            // already owns the named mutex.
            if (args.Length == 0)
            {
                _mutex = new Mutex(false, "veldatix_dakokukun");
                if (_mutex.WaitOne(0, false) == false)
                {
                    MessageBox.Show("多重起動はできません。", "打刻くん for PaSoRi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The reader singleton is started before any dialog opens and is shut down in the
            // cleanup at the end.
            Felica _felica = Felica.Instance;            //FeliCaの初期化
            _felica.Felica_Start();

            CSetting _msetting = new CSetting();
            _msetting.Init();

            CDbConfig _db = new CDbConfig();     //DB接続
            _db.InitDataBase(false);
            if (args.Length == 0)
            {
                _mutex = new Mutex(false, "veldatix_dakokukun");
                if (_mutex.WaitOne(0, false) == false)
                {
                    MessageBox.Show("多重起動はできません。", "打刻くん for PaSoRi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // When the version check fails, the connection is closed before FormProgress works
                // on the database file at that path.
                if (_db.chkDbVersion() == false)
                {
                    _db.dbclose();
                    FormProgress _Progress = new FormProgress(DakokuCom.DAKOKU_DATABASE_FILE);
                    _Progress.ShowDialog();
                    _Progress.Dispose();
                }

                //初期化チェック
                if (_db.chkInit() > 0)
                {
                    // When chkInit reports a pending reset, the database is reinitialised and the
                    // flag is deleted, so the reset runs only once.
                    _db.InitDataBase(true);
                    _db.DelDefaultInfo(DakokuCom.RESET_FLAG);//Initフラグ
                }

                // A non-empty stored path means a restore is pending. The connection is closed,
                // the restore runs, and the path entry is deleted so it does not repeat at the
                // next start.
                string _restore_path = _db.chkReStore();
                if (_restore_path != "")
                {
                    _db.dbclose();
                    FormProgress _Progress = new FormProgress(_restore_path);
                    _Progress.ShowDialog();
                    _Progress.Dispose();
                    _db.DelDefaultInfo(DakokuCom.RESTORE_PATH);//リストアパス
                }

                CUserInfo _user = new CUserInfo();    //ユーザー管理クラス
                // With no administrator yet, the add-user form opens in sub, administrator and add
                // mode.
                if (_user.GetUserCount(DakokuCom.AUTHORITY_TYPE_KANRI) <= 0)
                {//ユーザーが登録されていないとき（初回登録時）
                    FormAddUser _addUserForm = new FormAddUser(1, DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_KANRI | DakokuCom.SCREEN_TYPE_ADD);
                    _addUserForm.ShowDialog();
                    _addUserForm.Dispose();
                }
                else
                {//初期化後再登録時
                    int _userId = _user.GetAdminUserId();
                    // An empty result means no record matches the stored administrator ID, so the
                    // same form reopens in update mode for that ID.
                    if (_user.ChkAdmin(DakokuCom.AUTHORITY_TYPE_KANRI,_userId) == "")
                    {//管理者情報がなかったとき
                        MessageBox.Show("管理者IDが不正なため、再登録を行ってください。", "打刻くん for PaSoRi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        FormAddUser _addUserForm = new FormAddUser(1, DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_KANRI | DakokuCom.SCREEN_TYPE_UPD);
                        _addUserForm.userId = _userId;
                        _addUserForm.ShowDialog();
                        _addUserForm.Dispose();
                    }
                }

                // The count is queried again after the dialogs, so the main screen opens only if
                // an administrator now exists.
                if (_user.GetUserCount(DakokuCom.AUTHORITY_TYPE_KANRI) > 0)
                { //ユーザーが１人でも登録されていたらメイン画面を表示
                    CLicenseInfo _license = new CLicenseInfo();
                    _license.DispLicenseInfo(true, null);

                    FormMain _mainForm = new FormMain(DakokuCom.SCREEN_TYPE_MAIN);
                    _mainForm.ShowDialog();
                    _mainForm.Dispose();
                    _mainForm = null;
                }
            }
            else if (args[0] == "-user-show")
            {//個人打刻画面
                // The card check must return OK before its userId is passed on. The edit form is
                // opened in sub plus select mode, which the ScreenType enum lists as the read-only
                // view.
                FormFelicaChk _chkForm = new FormFelicaChk(DakokuCom.SCREEN_TYPE_MAIN | DakokuCom.SCREEN_TYPE_USER);
                if (_chkForm.ShowDialog() == DialogResult.OK)
                {
                    FormDakokuEdit _Edit = new FormDakokuEdit(DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_SEL);
                    _Edit.userId = _chkForm.userId;
                    _Edit.ShowDialog();
                    _Edit.Dispose();
                    _Edit = null;
                }
                _chkForm.Dispose();
            }

            //後処理
            _felica.IsPolling = false;   //ﾎﾟｰﾘﾝｸﾞ終了

            _felica.Felica_End();         //FeliCaの終了

            _db.dbclose();

        }
    }

    /// <summary>
    /// メニューの情報たち
    /// </summary>
    public struct MENUITEMINFO
    {
        public uint cbSize;
        public uint fMask;
        public uint fType;
        public uint fState;
        public uint wID;
        public IntPtr hSubMenu;
        public IntPtr hbmpChecked;
        public IntPtr hbmpUnchecked;
        public uint dwItemData;
        public string dwTypeData;
        public uint cch;
        public IntPtr hbmpItem;

        /// <summary>
        /// Fills the struct to describe a plain separator item with no submenu, bitmaps or item
        /// data.
        /// </summary>
        public void Init()
        {
            fMask       = ((uint)0x00000010);   //MIIM_TYPE
            fType       = ((uint)0x00000800);   //MFT_SEPARATOR
            fState      = ((uint)0x00000000);   //MFS_ENABLED
            wID         = ((uint)0x00000000);
            hSubMenu    = ((System.IntPtr)0);   //NULL
            hbmpChecked = ((System.IntPtr)0);   //NULL
            hbmpUnchecked = ((System.IntPtr)0); //NULL
            dwItemData  = ((uint)0x00000000);   //NULL
            dwTypeData  = "";                   //NULL
            cch         = ((uint)0x00000000);   //NULL
            hbmpItem    = ((System.IntPtr)0);   //NULL
        }
    }   
}
