/*
 * Base form for the sub screens. It keeps an integer screen type built from SCREEN_TYPE_* flags
 * and gives every screen the same dialog look in its constructor. From those flags, targetType
 * works out which settings the screen edits: personal, group or everything. targetId and
 * targetName then read userId, groupNo or a stored name according to that answer, and groupName
 * falls back to a lookup by groupNo when no name was set. MDIMenuEntry holds ready-made flag
 * combinations to pass as a screen type.
 */
using System;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    /// <summary>
    /// 画面共通の基底クラス
    /// The screen type holds the SCREEN_TYPE_* bits that the screens test with DakokuCom.chkType;
    /// the target user or group and whether the screen commits its own changes come with it.
    /// </summary>
    public class SubFormBase : Form
    {
        /// <summary>
        /// 登録区分（新規・更新）
        /// </summary>
        public enum SCR_TYPE
        {
            /// <summary>
            /// Each member has the value of a screen type bit, so a member cast to int can be
            /// tested like any other screen type.
            /// </summary>
            SCR_TYPE_NEW = DakokuCom.SCREEN_TYPE_ADD,
            SCR_TYPE_UPD = DakokuCom.SCREEN_TYPE_UPD,
        }

        /// <summary>
        /// 管理者メニューの機能ID
        /// </summary>
        public enum AUTH_ID
        {
            /// <summary>
            /// Both members share the value SCREEN_TYPE_KANRI, so a screen built from either one
            /// gets the same screen type and cannot tell them apart by value.
            /// </summary>
            F_CONFIG = DakokuCom.SCREEN_TYPE_KANRI,
            M_COMMON = DakokuCom.SCREEN_TYPE_KANRI,
        }

        /// <summary>
        /// 画面区分
        /// </summary>
        protected int _ScreenType = 0;

        /// <summary>
        /// Null means no name was set, and the getters then derive one; an empty string counts as
        /// set and is returned as it is.
        /// </summary>
        private string _groupName = null;
        private string _targetName = null;

        /// <summary>
        /// 対象ユーザー
        /// </summary>
        public int userId { get; set; }

        /// <summary>
        /// 対象組織
        /// </summary>
        public int groupNo { get; set; }

        /// <summary>
        /// 自画面でコミットするか（false なら呼出元のトランザクションに参加する）
        /// </summary>
        public bool commit { get; set; }

        /// <summary>
        /// 次に開く画面（DakokuCom.SUB_SCREEN_OPEN）
        /// </summary>
        public int NextScreen { get; set; }

        public SubFormBase() : this(0)
        {
        }

        public SubFormBase(int screenType)
        {
            _ScreenType = screenType;
            // Screens commit their own changes unless the caller clears this after construction to
            // join its own transaction.
            commit = true;
            // Every screen opens without a taskbar button and without maximize or minimize boxes,
            // centred on its parent when shown as a dialog.
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The function ID becomes the screen type directly; for both members that is
        /// SCREEN_TYPE_KANRI alone.
        /// </summary>
        public SubFormBase(AUTH_ID id) : this((int)id)
        {
        }

        /// <summary>
        /// 組織名。組織番号だけが渡されたときは、その組織の現在の名前
        /// </summary>
        public string groupName
        {
            get
            {
                // With no name set and a group number above 0, CSoshikiInfo is asked on every read
                // and the answer is not kept, so the name follows the database. With a group
                // number of 0 or less, the stored value is returned, which may be null.
                if (_groupName == null && groupNo > 0)
                {
                    return new CSoshikiInfo().GetGroupName(groupNo);
                }
                return _groupName;
            }
            set { _groupName = value; }
        }

        /// <summary>
        /// 設定の対象区分（個人・組織・全体）
        /// </summary>
        public DakokuCom.PROFILE_TYPE targetType
        {
            get
            {
                // The checks run in this order, so a type that carries several of these bits takes
                // the first match: KOJIN before SOSHIKI before ALL. A type with none of them gives
                // PROFILE_TYPE_INIT.
                if (DakokuCom.chkType(_ScreenType, DakokuCom.SCREEN_TYPE_KOJIN))
                {
                    return DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL;
                }
                if (DakokuCom.chkType(_ScreenType, DakokuCom.SCREEN_TYPE_SOSHIKI))
                {
                    return DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP;
                }
                if (DakokuCom.chkType(_ScreenType, DakokuCom.SCREEN_TYPE_ALL))
                {
                    return DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT;
                }
                return DakokuCom.PROFILE_TYPE.PROFILE_TYPE_INIT;
            }
        }

        /// <summary>
        /// 設定の対象ID
        /// </summary>
        public int targetId
        {
            get
            {
                // Personal gives userId, group gives groupNo, and the default and INIT types give
                // 0, so a caller needs targetType to know what the number means.
                switch (targetType)
                {
                    case DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL:
                        return userId;
                    case DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP:
                        return groupNo;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// 設定の対象名
        /// </summary>
        public string targetName
        {
            get
            {
                // A name that was set always wins. Without one, a group target falls back to
                // groupName (which may itself be looked up by groupNo), the default target gets
                // the fixed label 全体, and a personal target stays null.
                if (_targetName == null && targetType == DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP)
                {
                    return groupName;
                }
                if (_targetName == null && targetType == DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT)
                {
                    return "全体";
                }
                return _targetName;
            }
            set { _targetName = value; }
        }

        /// <summary>
        /// ｘボタン以外のシステムメニュー（最小化）を表示する
        /// </summary>
        protected void AddSystemMenu()
        {
            // Only the minimize box comes back; the constructor switched it off, so a screen calls
            // this after base construction.
            MinimizeBox = true;
        }
    }

    /// <summary>
    /// 管理者メニューの各画面に渡す画面区分
    /// </summary>
    public enum MDIMenuEntry
    {
        /// <summary>
        /// Each entry ORs SCREEN_TYPE_SUB with an object bit (USER, KANRI or ALL, and none for
        /// groups) and an action bit, and is passed cast to int as a screen type. Kanri_Task_Simebi
        /// equals Kanri_Task_Syukei, and Kanri_Task_Kinmu equals Kanri_Task_Shift, so a screen
        /// cannot tell these pairs apart by its type.
        /// </summary>
        Kanri = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_KANRI,
        Kanri_Task_User_Add = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_USER | DakokuCom.SCREEN_TYPE_ADD,
        Kanri_Task_User_Upd = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_USER | DakokuCom.SCREEN_TYPE_UPD,
        Kanri_Task_User_Del = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_USER | DakokuCom.SCREEN_TYPE_DEL,
        Kanri_Task_Kanri = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_KANRI | DakokuCom.SCREEN_TYPE_UPD,
        Kanri_Task_Group_Add = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_ADD,
        Kanri_Task_Group_Upd = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_UPD,
        Kanri_Task_Group_Del = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_DEL,
        Kanri_Task_Shudouhensyuu = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_USER | DakokuCom.SCREEN_TYPE_SEL,
        Kanri_Task_Simebi = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_ALL | DakokuCom.SCREEN_TYPE_ADD,
        Kanri_Task_Syukei = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_ALL | DakokuCom.SCREEN_TYPE_ADD,
        Kanri_Task_Kinmu = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_ALL,
        Kanri_Task_Shift = DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_ALL,
    }
}
