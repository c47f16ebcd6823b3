/*
 * A tabbed administration menu in which each button opens one settings or editing dialog modally,
 * with this form as owner, and disposes it once it returns. The only shared state is _retCode. It
 * starts as Cancel, handlers raise it to OK when their dialog returns OK, and the backup handler
 * sets it to Retry. When the form closes, the value is copied into DialogResult, so whoever showed
 * this form learns from ShowDialog's return value whether anything changed. Apart from that flag,
 * the handlers share no state and can be clicked in any order.
 */
using jp.dip.pellara.Dakoku.Data;
using System;
using System.Windows.Forms;

namespace jp.dip.pellara.Dakoku.Forms
{
    public class FormManage : SubFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Button btnAddUser;
        private Button btnUpdateUser;
        private Button btnDelUser;
        private Button btnAddGroup;
        private Button btnUpdGroup;
        private Button btnDelGroup;
        private Button btnShudouDakoku;
        private Button btnDakokuEdit;
        private Button btnExcel;
        private Button btnSoundSet;
        private Button btnShime;
        private Button btnSyukei;
        private Button btnAddIn;
        private Button btnManageEnd;
        private Button btnCalendar;
        private Button btnToukei;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private Button btnKyukei;
        private Button btnShift;
        private Button btnCommon;

        /// <summary>
        /// The handlers never set this back to Cancel, so a later cancelled dialog does not undo an
        /// earlier success. Example: the user adds a user (OK), then cancels a group update, and
        /// this form still closes with OK.
        /// </summary>
        private DialogResult _retCode = DialogResult.Cancel;

        /// <summary>
        /// Passes the administration menu entry number to SubFormBase before the designer code
        /// builds the controls.
        /// </summary>
        public FormManage()
            : base((int)MDIMenuEntry.Kanri)
        {
            InitializeComponent();
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            FormAddUser f = new FormAddUser((int)MDIMenuEntry.Kanri_Task_User_Add);
            // Dispose is called explicitly because a form shown with ShowDialog is only hidden,
            // not disposed, when it closes; every handler below follows the same show, dispose,
            // then check pattern.
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnUpdateUser_Click(object sender, EventArgs e)
        {
            FormSelectUser f = new FormSelectUser((int)MDIMenuEntry.Kanri_Task_User_Upd);
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnDelUser_Click(object sender, EventArgs e)
        {
            FormSelectUser f = new FormSelectUser((int)MDIMenuEntry.Kanri_Task_User_Del);
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        /// <summary>
        /// Reached only through the Click event wired in InitializeComponent, since btnKanriEdit is
        /// a local variable there rather than a field. It opens the user form pre-filled with the
        /// ID that CUserInfo.GetAdminUserId returns.
        /// </summary>
        private void btnKanriEdit_Click(object sender, EventArgs e)
        {
            CUserInfo clsUser = new CUserInfo();
            FormAddUser f = new FormAddUser((int)MDIMenuEntry.Kanri_Task_Kanri)
            {
                userId = clsUser.GetAdminUserId(),
            };
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            FormAddGroup f = new FormAddGroup((int)MDIMenuEntry.Kanri_Task_Group_Add)
            {
                commit = true,
            };
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnUpdGroup_Click(object sender, EventArgs e)
        {
            FormSelectGroup f = new FormSelectGroup((int)MDIMenuEntry.Kanri_Task_Group_Upd);
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnDelGroup_Click(object sender, EventArgs e)
        {
            FormSelectGroup f = new FormSelectGroup((int)MDIMenuEntry.Kanri_Task_Group_Del);
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnShudouDakoku_Click(object sender, EventArgs e)
        {
            // Uses the same menu entry as btnDakokuEdit_Click; only NextScreen (1 here, 2 there)
            // tells FormSelectUser which screen to open after a user is chosen.
            FormSelectUser f = new FormSelectUser((int)MDIMenuEntry.Kanri_Task_Shudouhensyuu)
            {
                NextScreen = 1
            };
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnDakokuEdit_Click(object sender, EventArgs e)
        {
            FormSelectUser f = new FormSelectUser((int)MDIMenuEntry.Kanri_Task_Shudouhensyuu)
            {
                NextScreen = 2
            };
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        /// <summary>
        /// The dialog's result is discarded, so using this button never changes the value this form
        /// returns.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            FormOutPut f = new FormOutPut();
            f.ShowDialog(this);
            f.Dispose();
        }

        private void btnShime_Click(object sender, EventArgs e)
        {
            FormSimebi f = new FormSimebi((int)MDIMenuEntry.Kanri_Task_Simebi);
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnSyukei_Click(object sender, EventArgs e)
        {
            FormSyukeiSetting f = new FormSyukeiSetting((int)MDIMenuEntry.Kanri_Task_Syukei);
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnKyukei_Click(object sender, EventArgs e)
        {
            FormTaiseiSet f = new FormTaiseiSet((int)MDIMenuEntry.Kanri_Task_Kinmu)
            {
                commit = true,
            };
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnShift_Click(object sender, EventArgs e)
        {
            FormShift f = new FormShift((int)MDIMenuEntry.Kanri_Task_Shift)
            {
                commit = true,
            };
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        /// <summary>
        /// DB復旧タスク実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBkUp_Click(object sender, EventArgs e)
        {
            FormConfig f = new FormConfig();
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            // FormConfig returning Retry is treated as a completed restore. Retry is stored and
            // this form closes itself at once, so FormClosing hands Retry to the caller instead of
            // OK, even if earlier dialogs had set OK.
            if (dr == DialogResult.Retry)
            {
                _retCode = DialogResult.Retry;
                // リストアを行ったので管理画面を閉じる
                this.Close();
            }
            // An OK without a restore only records a change and leaves this form open for further
            // tasks.
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        /// <summary>
        /// 統計設定タスク実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToukei_Click(object sender, EventArgs e)
        {
            FormToukei f = new FormToukei((int)MDIMenuEntry.Kanri_Task_User_Add);
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        /// <summary>
        /// アドイン登録
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddIn_Click(object sender, EventArgs e)
        {
            FormAddIn f = new FormAddIn();
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnSoundSet_Click(object sender, EventArgs e)
        {
            FormSoundSetting f = new FormSoundSetting((int)MDIMenuEntry.Kanri_Task_Syukei)
            {
                commit = true,
            };
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnCalendar_Click(object sender, EventArgs e)
        {
            // Unlike the group, working-hours, shift and sound dialogs, this one is created with
            // commit set to false.
            FormCalendar f = new FormCalendar()
            {
                commit = false,
            };
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        /// <summary>
        /// 共通設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCommon_Click(object sender, EventArgs e)
        {
            FormCommonSetting f = new FormCommonSetting();
            DialogResult dr = f.ShowDialog(this);
            f.Dispose();
            if (dr == DialogResult.OK)
            {
                _retCode = DialogResult.OK;
            }
        }

        private void btnManageEnd_Click(object sender, EventArgs e)
        {
            // Closing here passes through FormManage_FormClosing like every other way of closing
            // the form.
            Close();
        }

        /// <summary>
        /// Runs on every close path: the end button, the restore branch and the window's own close
        /// box. The caller therefore receives whatever _retCode holds at that moment.
        /// </summary>
        private void FormManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult = _retCode;
        }

        /// <summary>
        /// Releases the designer container when one exists, then lets the base class dispose the
        /// form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a tab control with six pages, each holding its task buttons, and places the end
        /// button beneath it; every Click event is wired to a handler above. btnKanriEdit and
        /// btnBkUp are created as locals, so only the event wiring here refers to them afterwards.
        /// SuspendLayout on the tab control, every tab page and the form postpones layout while
        /// properties are set, and the matching ResumeLayout calls at the end lay everything out
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            Button btnKanriEdit;
            Button btnBkUp;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManage));
            this.btnAddUser = new Button();
            this.btnUpdateUser = new Button();
            this.btnDelUser = new Button();
            this.btnAddGroup = new Button();
            this.btnUpdGroup = new Button();
            this.btnDelGroup = new Button();
            this.btnShudouDakoku = new Button();
            this.btnDakokuEdit = new Button();
            this.btnExcel = new Button();
            this.btnSoundSet = new Button();
            this.btnShime = new Button();
            this.btnSyukei = new Button();
            this.btnAddIn = new Button();
            this.btnManageEnd = new Button();
            this.btnCalendar = new Button();
            this.btnToukei = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.tabPage5 = new TabPage();
            this.btnKyukei = new Button();
            this.btnShift = new Button();
            this.tabPage6 = new TabPage();
            this.btnCommon = new Button();
            btnKanriEdit = new Button();
            btnBkUp = new Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnKanriEdit
            // 
            btnKanriEdit.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnKanriEdit.Location = new System.Drawing.Point(216, 28);
            btnKanriEdit.Name = "btnKanriEdit";
            btnKanriEdit.Size = new System.Drawing.Size(165, 45);
            btnKanriEdit.TabIndex = 4;
            btnKanriEdit.Text = "管理者情報編集";
            btnKanriEdit.UseVisualStyleBackColor = true;
            btnKanriEdit.Click += new EventHandler(this.btnKanriEdit_Click);
            // 
            // btnBkUp
            // 
            btnBkUp.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnBkUp.Location = new System.Drawing.Point(24, 28);
            btnBkUp.Name = "btnBkUp";
            btnBkUp.Size = new System.Drawing.Size(185, 45);
            btnBkUp.TabIndex = 1;
            btnBkUp.Text = "バックアップ・リストア";
            btnBkUp.UseVisualStyleBackColor = true;
            btnBkUp.Click += new EventHandler(this.btnBkUp_Click);
            // 
            // btnAddUser
            // 
            this.btnAddUser.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddUser.Location = new System.Drawing.Point(24, 28);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(165, 45);
            this.btnAddUser.TabIndex = 1;
            this.btnAddUser.Text = "新規ユーザー登録";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new EventHandler(this.btnAddUser_Click);
            // 
            // btnUpdateUser
            // 
            this.btnUpdateUser.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUpdateUser.Location = new System.Drawing.Point(24, 79);
            this.btnUpdateUser.Name = "btnUpdateUser";
            this.btnUpdateUser.Size = new System.Drawing.Size(165, 45);
            this.btnUpdateUser.TabIndex = 2;
            this.btnUpdateUser.Text = "既存ユーザー更新";
            this.btnUpdateUser.UseVisualStyleBackColor = true;
            this.btnUpdateUser.Click += new EventHandler(this.btnUpdateUser_Click);
            // 
            // btnDelUser
            // 
            this.btnDelUser.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDelUser.Location = new System.Drawing.Point(24, 130);
            this.btnDelUser.Name = "btnDelUser";
            this.btnDelUser.Size = new System.Drawing.Size(165, 45);
            this.btnDelUser.TabIndex = 3;
            this.btnDelUser.Text = "既存ユーザー削除";
            this.btnDelUser.UseVisualStyleBackColor = true;
            this.btnDelUser.Click += new EventHandler(this.btnDelUser_Click);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddGroup.Location = new System.Drawing.Point(24, 28);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(165, 45);
            this.btnAddGroup.TabIndex = 1;
            this.btnAddGroup.Text = "新規組織登録";
            this.btnAddGroup.UseVisualStyleBackColor = true;
            this.btnAddGroup.Click += new EventHandler(this.btnAddGroup_Click);
            // 
            // btnUpdGroup
            // 
            this.btnUpdGroup.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUpdGroup.Location = new System.Drawing.Point(24, 79);
            this.btnUpdGroup.Name = "btnUpdGroup";
            this.btnUpdGroup.Size = new System.Drawing.Size(165, 45);
            this.btnUpdGroup.TabIndex = 2;
            this.btnUpdGroup.Text = "既存組織更新";
            this.btnUpdGroup.UseVisualStyleBackColor = true;
            this.btnUpdGroup.Click += new EventHandler(this.btnUpdGroup_Click);
            // 
            // btnDelGroup
            // 
            this.btnDelGroup.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDelGroup.Location = new System.Drawing.Point(24, 130);
            this.btnDelGroup.Name = "btnDelGroup";
            this.btnDelGroup.Size = new System.Drawing.Size(165, 45);
            this.btnDelGroup.TabIndex = 3;
            this.btnDelGroup.Text = "既存組織削除";
            this.btnDelGroup.UseVisualStyleBackColor = true;
            this.btnDelGroup.Click += new EventHandler(this.btnDelGroup_Click);
            // 
            // btnShudouDakoku
            // 
            this.btnShudouDakoku.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShudouDakoku.Location = new System.Drawing.Point(24, 28);
            this.btnShudouDakoku.Name = "btnShudouDakoku";
            this.btnShudouDakoku.Size = new System.Drawing.Size(165, 45);
            this.btnShudouDakoku.TabIndex = 1;
            this.btnShudouDakoku.Text = "手動打刻";
            this.btnShudouDakoku.UseVisualStyleBackColor = true;
            this.btnShudouDakoku.Click += new EventHandler(this.btnShudouDakoku_Click);
            // 
            // btnDakokuEdit
            // 
            this.btnDakokuEdit.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDakokuEdit.Location = new System.Drawing.Point(216, 28);
            this.btnDakokuEdit.Name = "btnDakokuEdit";
            this.btnDakokuEdit.Size = new System.Drawing.Size(165, 45);
            this.btnDakokuEdit.TabIndex = 2;
            this.btnDakokuEdit.Text = "打刻時間の編集";
            this.btnDakokuEdit.UseVisualStyleBackColor = true;
            this.btnDakokuEdit.Click += new EventHandler(this.btnDakokuEdit_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnExcel.Location = new System.Drawing.Point(24, 28);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(165, 45);
            this.btnExcel.TabIndex = 1;
            this.btnExcel.Text = "Excel\u3000出力";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new EventHandler(this.btnExcel_Click);
            // 
            // btnSoundSet
            // 
            this.btnSoundSet.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSoundSet.Location = new System.Drawing.Point(216, 28);
            this.btnSoundSet.Name = "btnSoundSet";
            this.btnSoundSet.Size = new System.Drawing.Size(165, 45);
            this.btnSoundSet.TabIndex = 2;
            this.btnSoundSet.Text = "音・メッセージ設定";
            this.btnSoundSet.UseVisualStyleBackColor = true;
            this.btnSoundSet.Click += new EventHandler(this.btnSoundSet_Click);
            // 
            // btnShime
            // 
            this.btnShime.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShime.Location = new System.Drawing.Point(216, 28);
            this.btnShime.Name = "btnShime";
            this.btnShime.Size = new System.Drawing.Size(165, 45);
            this.btnShime.TabIndex = 2;
            this.btnShime.Text = "締め日設定";
            this.btnShime.UseVisualStyleBackColor = true;
            this.btnShime.Click += new EventHandler(this.btnShime_Click);
            // 
            // btnSyukei
            // 
            this.btnSyukei.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSyukei.Location = new System.Drawing.Point(216, 79);
            this.btnSyukei.Name = "btnSyukei";
            this.btnSyukei.Size = new System.Drawing.Size(165, 45);
            this.btnSyukei.TabIndex = 3;
            this.btnSyukei.Text = "集計設定";
            this.btnSyukei.UseVisualStyleBackColor = true;
            this.btnSyukei.Click += new EventHandler(this.btnSyukei_Click);
            // 
            // btnAddIn
            // 
            this.btnAddIn.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddIn.Location = new System.Drawing.Point(24, 130);
            this.btnAddIn.Name = "btnAddIn";
            this.btnAddIn.Size = new System.Drawing.Size(165, 45);
            this.btnAddIn.TabIndex = 5;
            this.btnAddIn.Text = "アドイン登録";
            this.btnAddIn.UseVisualStyleBackColor = true;
            this.btnAddIn.Click += new EventHandler(this.btnAddIn_Click);
            // 
            // btnManageEnd
            // 
            this.btnManageEnd.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnManageEnd.Location = new System.Drawing.Point(321, 268);
            this.btnManageEnd.Name = "btnManageEnd";
            this.btnManageEnd.Size = new System.Drawing.Size(110, 45);
            this.btnManageEnd.TabIndex = 10;
            this.btnManageEnd.Text = "終了";
            this.btnManageEnd.UseVisualStyleBackColor = true;
            this.btnManageEnd.Click += new EventHandler(this.btnManageEnd_Click);
            // 
            // btnCalendar
            // 
            this.btnCalendar.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCalendar.Location = new System.Drawing.Point(216, 79);
            this.btnCalendar.Name = "btnCalendar";
            this.btnCalendar.Size = new System.Drawing.Size(165, 45);
            this.btnCalendar.TabIndex = 4;
            this.btnCalendar.Text = "カレンダー設定";
            this.btnCalendar.UseVisualStyleBackColor = true;
            this.btnCalendar.Click += new EventHandler(this.btnCalendar_Click);
            // 
            // btnToukei
            // 
            this.btnToukei.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnToukei.Location = new System.Drawing.Point(24, 79);
            this.btnToukei.Name = "btnToukei";
            this.btnToukei.Size = new System.Drawing.Size(165, 45);
            this.btnToukei.TabIndex = 3;
            this.btnToukei.Text = "統計設定";
            this.btnToukei.UseVisualStyleBackColor = true;
            this.btnToukei.Click += new EventHandler(this.btnToukei_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(419, 238);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnAddUser);
            this.tabPage1.Controls.Add(this.btnUpdateUser);
            this.tabPage1.Controls.Add(this.btnDelUser);
            this.tabPage1.Controls.Add(btnKanriEdit);
            this.tabPage1.Location = new System.Drawing.Point(4, 29);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(411, 205);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ユーザー";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnAddGroup);
            this.tabPage2.Controls.Add(this.btnUpdGroup);
            this.tabPage2.Controls.Add(this.btnDelGroup);
            this.tabPage2.Location = new System.Drawing.Point(4, 29);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(411, 205);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "組織";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnShudouDakoku);
            this.tabPage3.Controls.Add(this.btnDakokuEdit);
            this.tabPage3.Location = new System.Drawing.Point(4, 29);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(411, 205);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "編集";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.btnExcel);
            this.tabPage4.Controls.Add(this.btnShime);
            this.tabPage4.Controls.Add(this.btnSyukei);
            this.tabPage4.Location = new System.Drawing.Point(4, 29);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(411, 205);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "帳票";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.btnKyukei);
            this.tabPage5.Controls.Add(this.btnShift);
            this.tabPage5.Location = new System.Drawing.Point(4, 29);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(411, 205);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "勤務体制";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // btnKyukei
            // 
            this.btnKyukei.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnKyukei.Location = new System.Drawing.Point(24, 28);
            this.btnKyukei.Name = "btnKyukei";
            this.btnKyukei.RightToLeft = RightToLeft.Yes;
            this.btnKyukei.Size = new System.Drawing.Size(165, 45);
            this.btnKyukei.TabIndex = 1;
            this.btnKyukei.Text = "勤務時間設定";
            this.btnKyukei.UseVisualStyleBackColor = true;
            this.btnKyukei.Click += new EventHandler(this.btnKyukei_Click);
            // 
            // btnShift
            // 
            this.btnShift.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnShift.Location = new System.Drawing.Point(24, 78);
            this.btnShift.Name = "btnShift";
            this.btnShift.Size = new System.Drawing.Size(165, 45);
            this.btnShift.TabIndex = 2;
            this.btnShift.Text = "シフト設定";
            this.btnShift.UseVisualStyleBackColor = true;
            this.btnShift.Click += new EventHandler(this.btnShift_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.btnCommon);
            this.tabPage6.Controls.Add(this.btnToukei);
            this.tabPage6.Controls.Add(btnBkUp);
            this.tabPage6.Controls.Add(this.btnSoundSet);
            this.tabPage6.Controls.Add(this.btnCalendar);
            this.tabPage6.Controls.Add(this.btnAddIn);
            this.tabPage6.Location = new System.Drawing.Point(4, 29);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(411, 205);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "諸設定";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // btnCommon
            // 
            this.btnCommon.Location = new System.Drawing.Point(216, 131);
            this.btnCommon.Name = "btnCommon";
            this.btnCommon.Size = new System.Drawing.Size(165, 44);
            this.btnCommon.TabIndex = 6;
            this.btnCommon.Text = "共通設定";
            this.btnCommon.UseVisualStyleBackColor = true;
            this.btnCommon.Click += new EventHandler(this.btnCommon_Click);
            // 
            // FormManage
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 328);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnManageEnd);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormManage";
            this.Text = "管理画面";
            this.FormClosing += new FormClosingEventHandler(this.FormManage_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
