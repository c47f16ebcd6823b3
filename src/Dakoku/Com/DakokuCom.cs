using System;
using System.Windows.Forms;
using System.IO;

namespace jp.dip.pellara.Dakoku.Com
{
    /// <summary>
    /// 共通定数・共通関数用クラス
    /// </summary>
    public class DakokuCom
    {

        #region 固定値

        /// <summary>
        /// 勤怠区分　出勤
        /// </summary>
        public const int KINTAI_SHUKIN = 1;
        /// <summary>
        /// 勤怠区分　退勤
        /// </summary>
        public const int KINTAI_TAIKIN = 2;
        /// <summary>
        /// 勤怠区分　休憩
        /// </summary>
        public const int KINTAI_KYUKEI = 3;

        /// <summary>
        /// DB利用区分　ユーザー権限を利用
        /// </summary>
        public const int AUTHORITY_TYPE_USER = 1;
        /// <summary>
        /// DB利用区分　管理者権限を利用
        /// </summary>
        public const int AUTHORITY_TYPE_KANRI = 9;

        #region 画面区分
        //機能
        /// <summary>
        /// 画面区分　追加　サブ画面
        /// </summary>
        public const int SCREEN_TYPE_SUB = 0x1000;
        /// <summary>
        /// 画面区分　追加　メイン画面
        /// </summary>
        public const int SCREEN_TYPE_MAIN = 0x2000;
        /// <summary>
        /// 画面区分　予備
        /// </summary>
        public const int SCREEN_TYPE_TMP1 = 0x4000;
        /// <summary>
        /// 画面区分　予備
        /// </summary>
        public const int SCREEN_TYPE_TMP2 = 0x8000;

        //権限
        /// <summary>
        /// 画面区分　追加　画面共通
        /// </summary>
        public const int SCREEN_TYPE_ALL = 0x100;
        /// <summary>
        /// 画面区分　追加　組織設定
        /// </summary>
        public const int SCREEN_TYPE_SOSHIKI = 0x200;
        /// <summary>
        /// 画面区分　追加　個人設定
        /// </summary>
        public const int SCREEN_TYPE_KOJIN = 0x400;
        /// <summary>
        /// 画面区分　予備
        /// </summary>
        public const int SCREEN_TYPE_TMP3 = 0x800;

        /// <summary>
        /// 画面区分　追加　ユーザー管理
        /// </summary>
        public const int SCREEN_TYPE_USER = 0x10;
        /// <summary>
        /// 画面区分　追加　管理者管理
        /// </summary>
        public const int SCREEN_TYPE_KANRI = 0x20;
        /// <summary>
        /// 画面区分　予備
        /// </summary>
        public const int SCREEN_TYPE_TMP4 = 0x40;
        /// <summary>
        /// 画面区分　予備
        /// </summary>
        public const int SCREEN_TYPE_TMP5 = 0x80;

        //動作
        /// <summary>
        /// 画面区分　追加　追加系
        /// </summary>
        public const int SCREEN_TYPE_ADD = 0x1;
        /// <summary>
        /// 画面区分　追加　更新系
        /// </summary>
        public const int SCREEN_TYPE_UPD = 0x2;
        /// <summary>
        /// 画面区分　追加　削除系
        /// </summary>
        public const int SCREEN_TYPE_DEL = 0x4;
        /// <summary>
        /// 画面区分　追加　参照系
        /// </summary>
        public const int SCREEN_TYPE_SEL = 0x8;
        #endregion
        #endregion

        #region 機能ライセンス用共通鍵
        /// <summary>
        /// ライセンス用　集計
        /// </summary>
        public const string LICENSE_TYPE_SYUKEI = "NjBkNWMyYThkMzVmMzNiN2YzZDU1NTZkZWQ4NTc0NDg";
        /// <summary>
        /// ライセンス用　締め日
        /// </summary>
        public const string LICENSE_TYPE_SHIMEBI = "NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI";
        /// <summary>
        /// ライセンス用　シフト
        /// </summary>
        public const string LICENSE_TYPE_SHIFT = "OTg5M2JiMDFlNTExMGE3ZjNiNDNmZDc0Y2M1MzA0ZmY";

        /// <summary>
        /// ライセンス画面（FormLicense）の表示モード
        /// </summary>
        public const int LICENSE_DISP_FIRST = 1;
        public const int LICENSE_DISP_WARNING = 2;
        public const int LICENSE_DISP_ADDIN = 3;

        #endregion

        #region メッセージ
        /// <summary>
        /// “カードをFeliCaにセットして下さい”
        /// </summary>
        public const string MSG_FELICA_SET = "カードをFeliCaにセットして下さい";
        /// <summary>
        /// “カードを確認しました”
        /// </summary>
        public const string MSG_FELICA_ON = "カードを確認しました";
        /// <summary>
        /// “エラーが発生しています。\nﾊﾟｿﾘ再接続かｱﾌﾟﾘ再起動して下さい”
        /// </summary>
        public const string MSG_FELICA_ERR = "エラーが発生しています。\nﾊﾟｿﾘ再接続かｱﾌﾟﾘ再起動して下さい";
        public const string MSG_FELICA_NON = "登録されていないユーザーです";
        #endregion

        #region デフォルト値
        /// <summary>
        /// デフォルトの出勤メッセージ
        /// </summary>
        public const string DEFAULT_IN_1ST_MSG = "おはようございます！！";
        /// <summary>
        /// デフォルトの出勤メッセージ　（2回目出勤打刻）
        /// </summary>
        public const string DEFAULT_IN_2ND_MSG = "ご苦労様です！！";
        /// <summary>
        /// デフォルトの退勤メッセージ
        /// </summary>
        public const string DEFAULT_OUT_MSG = "お疲れ様でした！！";

        /// <summary>
        /// デフォルトの休憩
        /// </summary>
        public const string DEFAULT_KYUKEI_MSG = "休憩";
        /// <summary>
        /// デフォルトの出勤
        /// </summary>
        public const string DEFAULT_SYUKIN_MSG = "出勤";
        /// <summary>
        /// デフォルトの退勤
        /// </summary>
        public const string DEFAULT_TAIKIN_MSG = "退勤";

        /// <summary>
        /// デフォルト時のWAVEファイル
        /// </summary>
        public const string DEFAULT_SOUND = "";

        /// <summary>
        /// デフォルトのバックアップ先フォルダ
        /// </summary>
        public const string DEFAULT_BACKUP_FOLDER = @"\FPS打刻くん_for_PaSoRi";

        /// <summary>
        /// Info　更新フラグ
        /// </summary>
        public const string RESET_FLAG = "reset_fg";
        /// <summary>
        /// Info　リストアパス
        /// </summary>
        public const string RESTORE_PATH = "restore_path";

        /// <summary>
        /// This is a key name in the same style as RESET_FLAG and RESTORE_PATH, not a file name.
        /// </summary>
        public const string WAVE_KYUKEI = "wave_kyukei";


        #endregion

        #region 画面ID
        /// <summary>
        /// 自動打刻画面
        /// </summary>
        public const int SCREEN_ID_SHUDOUDAKOKU = 1;
        /// <summary>
        /// 打刻修正画面
        /// </summary>
        public const int SCREEN_ID_DAKOKU_EDIT = 2;

        #endregion

        #region パス等の自動取得
        /// <summary>
        /// 打刻くんのあるフォルダ
        /// </summary>
        public static string DAKOKU_APP_PATH
        {
            get
            {
                // The application folder is the parent of the executable folder. For example,
                // C:\App\bin resolves to C:\App, and the data then lives in C:\App\data.
                return Path.GetFullPath(Application.StartupPath + "/./..");
            }
        }
        /// <summary>
        /// 打刻くんのデータファイルのあるフォルダ
        /// </summary>
        public static string DAKOKU_DATA_PATH
        {
            get
            {
                return Path.GetFullPath(DAKOKU_APP_PATH + "/data");
            }
        }
        /// <summary>
        /// データベースファイル
        /// </summary>
        public static string DAKOKU_DATABASE_FILE
        {
            get
            {
                return Path.GetFullPath(DAKOKU_DATA_PATH + "/dakoku.mdb");
            }
        }
        /// <summary>
        /// ヘルプファイル
        /// </summary>
        public static string DAKOKU_HELP_FILE
        {
            get
            {
                return Path.GetFullPath(DAKOKU_APP_PATH + "/help/dakoku.chm");
            }
        }
        #endregion

        #region 共通関数

        /// <summary>
        /// 権限チェック
        /// </summary>
        /// <param name="src">チェックの値</param>
        /// <param name="type">権限の値</param>
        /// <returns>True or False</returns>
        public static bool chkType(int src, int type)
        {
            // This is true only when every bit of type is already set in src. For example, src
            // 0x1029 with type 0x20 gives true, and with type 0x2 gives false. If type is 0, the
            // result is always true.
            if ((src | type) == src)
            { // 権限あり
                return true;
            }
            return false;
        }

        /// <summary>
        /// 文字チェック
        /// </summary>
        /// <param name="str">チェックの値</param>
        /// <param name="caption">msgBoxのタイトル</param>
        /// <returns>True or False</returns>
        public static bool chkInputString(string str, string caption)
        {
            // Any character that is not allowed in a file name is rejected. This includes the path
            // separators, so the checked string is safe to use as part of a file or folder name.
            char[] invalid = Path.GetInvalidFileNameChars();
            string msg = "";
            foreach (char c in invalid)
            {
                // A null str would throw here; the caller must pass a string.
                if (str.IndexOf(c) >= 0)
                {
                    msg += c.ToString();
                }
            }
            if (msg.Length > 0)
            {
                MessageBox.Show("使用できない文字が含まれています。\r\n【" + msg + "】", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        #endregion

        #region 区分用定数
        /// <summary>
        /// マスタ区分
        /// </summary>
        public enum PROFILE_KBN : byte
        {
            /// <summary>
            /// マスタ区分　システム音声
            /// </summary>
            PROFILE_KBN_SOUND = 0,
            /// <summary>
            /// マスタ区分　締日区分
            /// </summary>
            PROFILE_KBN_SHIME = 1,
            /// <summary>
            /// マスタ区分　集計単位
            /// </summary>
            PROFILE_KBN_SYUKEI = 2,
            /// <summary>
            /// マスタ区分　休憩単位
            /// </summary>
            PROFILE_KBN_KYUKEI = 3,
        }
        /// <summary>
        /// 音声データ区分
        /// </summary>
        public enum PROFILE_TYPE : byte
        {
            /// <summary>
            /// プロファイルタイプ　初期化
            /// </summary>
            PROFILE_TYPE_INIT = 255,
            /// <summary>
            /// プロファイルタイプ　デフォルト
            /// </summary>
            PROFILE_TYPE_DEFAULT = 0,
            /// <summary>
            /// プロファイルタイプ　所属グループ
            /// </summary>
            PROFILE_TYPE_GROUP = 1,
            /// <summary>
            /// プロファイルタイプ　個人
            /// </summary>
            PROFILE_TYPE_PERSONAL = 2,
        }

        /// <summary>
        /// 名称マスターの区分
        /// </summary>
        public enum MEISYO_KBN
        {
            /// <summary>
            /// 集計単位(名称区分 １：日付搭載　２：ユーザー搭載　３：シフト開始　４：シフト終了　５：休憩　６：統計、７：曜日区分）
            /// </summary>
            MEISYO_KBN_DATE=1,
            /// <summary>
            /// Values 1 to 7 are the name categories listed above; 8 and 9 are the total unit and
            /// total type.
            /// </summary>
            MEISYO_KBN_TARGET=2,
            MEISYO_KBN_SYUTAI=3,
            MEISYO_KBN_TAISEI=4,
            MEISYO_KBN_KYUKEI=5,
            MEISYO_KBN_TOUKEI=6,
            MEISYO_KBN_WEEK = 7,

            MEISYO_KBN_SYUKEI_UNIT=8,
            MEISYO_KBN_SYUKEI_TYPE=9,
        }

        /// <summary>
        /// 休憩単位区分
        /// </summary>
        public enum KYUKEI_ROUND_KBN
        {
            /// <summary>
            /// 休憩単位を四捨五入、切り上げ、切り捨てで扱う
            /// </summary> 
            KYUKEI_ROUND_KBN_ROUND = 0,

            /// <summary>
            /// 休憩単位を所定時間より県休憩時間が少ない場合扱う
            /// </summary>
            KYUKEI_ROUND_KBN_FIXED = 1,
        }

        /// <summary>
        /// 勤務区分
        /// </summary>
        public enum KINMU_KBN
        {
            /// <summary>
            /// This value is -1, so it sits outside the range 0 to 7 used by the real work types.
            /// </summary>
            KINMU_KBN_UNKOWN = -1, // 勤務区分　不明

            KINMU_KBN_KYUKEI = 0, // 勤務区分　休憩

            KINMU_KBN_TUJYO = 1, // 勤務区分　通常

            KINMU_KBN_ZANGYO = 2, // 勤務区分　残業

            KINMU_KBN_TETUYA = 3, // 勤務区分　徹夜

            KINMU_KBN_SOTYO = 4, // 勤務区分　早朝

            KINMU_KBN_GOZEN = 5, // 勤務区分　午前

            KINMU_KBN_GOGO = 6, // 勤務区分　午後

            KINMU_KBN_KYUJITU = 7, // 勤務区分　休日手当

        }
        /// <summary>
        /// 削除区分
        /// </summary>
        public enum DEL_FG : sbyte
        {
            /// <summary>
            /// 削除されていない
            /// </summary>
            NODELETE = 0,
            /// <summary>
            /// 削除されている
            /// </summary>
            DELETED = 1,
        };

        /// <summary>
        /// 打刻修正画面の画面区分
        /// </summary>
        public enum ScreenType
        {
            打刻修正参照画面 = SCREEN_TYPE_SUB | SCREEN_TYPE_SEL,
            打刻修正管理画面 = SCREEN_TYPE_USER | SCREEN_TYPE_UPD,
            打刻修正管理画面_手動打刻 = SCREEN_TYPE_USER | SCREEN_TYPE_ADD,
        }

        /// <summary>
        /// ユーザー選択画面の画面区分
        /// </summary>
        public enum Screen_Type
        {
            PARAM_UPD = SCREEN_TYPE_UPD,
            PARAM_DEL = SCREEN_TYPE_DEL,
            PARAM_SEL = SCREEN_TYPE_SEL,
            PARAM_USER_USER = SCREEN_TYPE_USER,
            PARAM_USER_SV = SCREEN_TYPE_KANRI,
        }

        /// <summary>
        /// ユーザー種別（権限）
        /// </summary>
        public enum USER_TYPE
        {
            USER_TYPE_USER = AUTHORITY_TYPE_USER,
            USER_TYPE_SUPERVISOR = AUTHORITY_TYPE_KANRI,
        }

        /// <summary>
        /// ユーザー選択後に開く画面
        /// </summary>
        public enum SUB_SCREEN_OPEN
        {
            OPEN_SUB_SCREEN_SHUDOU = SCREEN_ID_SHUDOUDAKOKU,
            OPEN_SUB_SCREEN_DAKOKU_EDIT = SCREEN_ID_DAKOKU_EDIT,
        }

        /// <summary>
        /// 勤務時間設定の対象区分
        /// </summary>
        public enum KINMUBASE_TYPE
        {
            KINMUBASE_TYPE_PERSONAL = 2,
        }

        /// <summary>
        /// 集計の丸め単位（名称マスター区分8の名称ID）
        /// </summary>
        public enum SYUKEI_ROUND_UNIT
        {
            SYUKEI_ROUND_UNIT_HOUR = 1,
            SYUKEI_ROUND_UNIT_MINUTE = 2,
            SYUKEI_ROUND_UNIT_SECOND = 3,
        }

        /// <summary>
        /// 集計の丸め方（名称マスター区分9の名称ID）
        /// </summary>
        public enum SYUKEI_ROUND_TYPE
        {
            SYUKEI_ROUND_TYPE_UP = 1,
            SYUKEI_ROUND_TYPE_NEAR = 2,
            SYUKEI_ROUND_TYPE_DOWN = 3,
        }
        #endregion
    }
}
