/*
 * Shows the organizations read from the database in a list box and, depending on the screen type
 * passed to the constructor, either opens an edit form for the selected one and lets the user
 * reorder the list with arrow buttons, or deletes the selected organization together with its
 * data. The Load handler fills both the list box and m_hsTable, a map from displayed name to group
 * number that every later action uses to turn the selected text back into a key. Edits, deletions
 * and reorders reload or persist immediately and set _retCode to OK, which the closing handler
 * hands to the caller as the dialog result.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;

namespace jp.dip.pellara.Dakoku.Forms
{
    public class FormSelectGroup : SubFormBase
    {
        /// <summary>
        /// Key is GROUP_NAME, value is GROUP_NO; rebuilt on every reload, so it always matches the
        /// current list contents.
        /// </summary>
        private Hashtable m_hsTable;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox ListSyozoku;
        private System.Windows.Forms.Button btnUpd;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        /// <summary>
        /// Starts as Cancel and only ever becomes OK, so the caller sees OK if at least one change
        /// was saved during the dialog's lifetime.
        /// </summary>
        DialogResult _retCode = DialogResult.Cancel;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public FormSelectGroup()
        {
            // Keeps the designer texts, so the form is titled and labelled for updating.
            InitializeComponent();
        }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="screenType"></param>
        public FormSelectGroup(int screenType)
            : base(screenType)
        {
            InitializeComponent();
            // Type 2 keeps the update labelling; the designer already sets the same texts.
            if (DakokuCom.chkType(screenType, 2) == true)
            {
                //ボタン名、フォームタイトルを更新用に変更する
                this.btnUpd.Text = "更新";
                this.Text = "既存組織更新";
            }
            // Type 4 is checked after type 2, so its labels win if both apply; the delete button
            // takes the up arrow's slot because both arrows are hidden.
            if (DakokuCom.chkType(screenType, 4) == true)
            {
                //ボタン名、ボタン配置、フォームタイトルを削除用に変更する
                this.btnUpd.Text = "削除";
                this.btnUpd.Location = this.btnUp.Location;
                this.btnUp.Visible = false;
                this.btnDown.Visible = false;
                this.Text = "既存組織削除";
            }
        }

        /// <summary>
        /// 更新または削除ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpd_Click(object sender, EventArgs e)
        {
            // The update branch is tested before the delete branch, so the first matching type
            // decides the action.
            if (DakokuCom.chkType(_ScreenType, 2) == true)
            {
                //リストボックスで組織が選択されている場合
                if (ListSyozoku.SelectedItem != null)
                {
                    //選択された組織NOをキーとして組織追加フォームを開く
                    FormAddGroup frmGroup = new FormAddGroup(18);
                    //添付組織No設定
                    frmGroup.groupNo = (int)m_hsTable[ListSyozoku.SelectedItem.ToString()];
                    // Modal, so the list refresh below runs only after the edit form is closed.
                    frmGroup.ShowDialog(this);
                    frmGroup.Dispose();

                    //組織追加の場合はリストボックスの中身を更新
                    if (frmGroup.Result == true)
                    {
                        //試験用に再取得してみる
                        ListSyozoku.Items.Clear();

                        //試験用に再取得してみる
                        FormSelectGroup_Load(null, null);

                        //リストの矢印ボタン制御を変更する
                        btnDown.Enabled = false;
                        // The reload leaves nothing selected, so all three buttons stay off until
                        // the user picks an item again.
                        btnUp.Enabled = false;
                        btnUpd.Enabled = false;

                        // 戻り値TRUEを設定し、メッセージの終了とする
                        //メッセージ送信によって、作業表の再表示が必要な場合、フラグによって表示判定を行う
                        _retCode = DialogResult.OK; // メッセージ：終了

                    }
                }
            }
            else if (DakokuCom.chkType(_ScreenType, 4) == true)
            {
                //削除する
                DialogResult ret = MessageBox.Show(this, "削除しますか？", this.Text,
                                                   MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (ret == DialogResult.Cancel)
                {
                    // Nothing has been opened or changed yet, so cancelling needs no cleanup.
                    return;
                }

                // Tracks success across the whole delete chain; once false it stays false and
                // every later gated step is skipped.
                bool sts = true;

                //リストボックスで組織が選択されている場合
                if (ListSyozoku.SelectedItem != null)
                {
                    CSoshikiInfo cSosh = new CSoshikiInfo();
                    // The transaction is begun on cSosh and ended on the same object by Commit or
                    // Rollback below.
                    cSosh.BeginTransaction();
                    
                    sts = cSosh.DelGroup((int)m_hsTable[ListSyozoku.SelectedItem.ToString()]);

                    ///プロフィールのデータを組織単位で全て削除
                    CProfile cPro = new CProfile();
                    // This step runs whatever DelGroup returned; a negative count from it also
                    // marks the chain as failed.
                    if (cPro.Delete(1,
                                    (int)m_hsTable[ListSyozoku.SelectedItem.ToString()]) < 0)
                    {
                        sts = false;
                    }

                    ///勤務スケジュールのデータを組織単位で全て削除
                    CSchedule cSch = new CSchedule();
                    // Schedule, shift and weekly-holiday deletions each run only while every
                    // earlier step has succeeded.
                    if (sts == true)
                    {
                        if (cSch.DelKinmuBase(1,
                                          (int)m_hsTable[ListSyozoku.SelectedItem.ToString()]) < 0)
                        {
                            sts = false;
                        }
                    }

                    //***シフト表
                    ///シフト表のデータを組織単位で全て削除
                    CShift cSft = new CShift();
                    if (sts == true)
                    {
                        if (cSft.DeleteAll(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP,
                                           (int)m_hsTable[ListSyozoku.SelectedItem.ToString()]) < 0)
                        {
                            sts = false;
                        }
                    }
                    //***
                    //★組織単位で週休指定設定用データを削除
                    CWeekHoliday cWeek = new CWeekHoliday();
                    if (sts == true)
                    {
                        if (cWeek.Delete(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_GROUP,
                                         (int)m_hsTable[ListSyozoku.SelectedItem.ToString()]) < 0)
                        {
                            sts = false;
                        }
                    }

                    if (sts == true)
                    {
                        //削除完了のメッセージ
                        MessageBox.Show(this, "削除しました。", this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        // The commit follows the success message, so the message box is shown
                        // while the transaction is still open.
                        cSosh.Commit();
                        //試験用に再取得してみる
                        ListSyozoku.Items.Clear();

                        //試験用に再取得してみる
                        FormSelectGroup_Load(null, null);

                        //リストの更新ボタン,矢印ボタン制御を変更する
                        btnUpd.Enabled = false; //下矢印ボタンは、組織数が減ってもコントロールしない、という処理を採っているため、このような対応を行う

                        // 戻り値TRUEを設定し、メッセージの終了とする
                        //メッセージ送信によって、作業表の再表示が必要な場合、フラグによって表示判定を行う
                        _retCode = DialogResult.OK; // メッセージ：終了
                    }
                    else
                    {
                        //削除失敗のメッセージ
                        MessageBox.Show(this, "組織削除に失敗しました。", this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        // Any single failure rolls back and leaves the list and _retCode
                        // unchanged.
                        cSosh.Rollback();
                    }
                }
            }
        }

        /// <summary>
        /// データベースから組織一覧を取得し、リストボックスに設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSelectGroup_Load(object sender, EventArgs e)
        {
            // Called again after an edit or delete without a new Hashtable check, so the caller
            // must clear ListSyozoku first or items would be listed twice; m_hsTable is rebuilt
            // here either way.
            DataSet dSet = new DataSet();
            // Replaced by the first table of the DataSet when the query succeeds.
            DataTable dTable = new DataTable();

            CSoshikiInfo cSosh = new CSoshikiInfo();

            // 1.組織番号を取得（ハッシュテーブル）
            m_hsTable = new Hashtable();

            // 2.組織リストの取得＆組織名をリストボックスに設定
            if (cSosh.GetAllGroup(ref dSet))
            {
                // Columns GROUP_NAME and GROUP_NO are read from this table.
                dTable = dSet.Tables[0];
                int i;

                // Rows are added in the order the query returns them, which is the order UpdOrder
                // later numbers from 1.
                for (i = 0; i < dTable.Rows.Count; i++)
                {
                    ListSyozoku.Items.Add(dTable.Rows[i]["GROUP_NAME"]);
                    // Names are the keys of m_hsTable and the list shows names only, so every
                    // later lookup turns the selected text back into GROUP_NO. A duplicate
                    // GROUP_NAME makes Hashtable.Add throw here.
                    m_hsTable.Add(dTable.Rows[i]["GROUP_NAME"], dTable.Rows[i]["GROUP_NO"]);
                }
            }
            else
            {
                //取得情報がなければ組織削除ボタン使用不可
                btnUpd.Enabled = false;
            }
        }

        /// <summary>
        /// 組織リストボックス内の選択位置変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListSyozoku_SelectedIndexChanged(object sender, EventArgs e)
        {
            //組織リストボックスで選択中の組織がある場合
            if (ListSyozoku.SelectedItem != null)
            {
                //indexが0のとき、つまり先頭位置にある場合は矢印ボタンを無効にする
                if (ListSyozoku.SelectedIndex > 0)
                    btnUp.Enabled = true;
                else
                    btnUp.Enabled = false;
                //indexが組織の末尾位置にある場合は矢印ボタンを無効にする
                if (ListSyozoku.SelectedIndex < ListSyozoku.Items.Count - 1 && ListSyozoku.SelectedIndex != -1)
                    btnDown.Enabled = true;
                else
                    btnDown.Enabled = false;

                // Edit or delete is allowed for any selection; the up arrow needs index above 0
                // and the down arrow needs index below the last, e.g. 4 items with index 3 enables
                // up only.
                btnUpd.Enabled = true;
            }
            else  //リストボックスで選択中のアイテムがない場合
            {
                //削除ボタンを無効にする
                btnUpd.Enabled = false;
            }
        }

        /// <summary>
        /// 組織変更・削除行で上への矢印ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Relies on the button being enabled only when the index is at least 1, since Insert
            // at -1 would fail.
            int nowpoint = -1;  //選択位置
            object item = null;  //オブジェクト変数

            //ライセンスチェック
            CLicenseInfo cLicense = new CLicenseInfo();
            // A result of 0 blocks sorting and shows help instead, before the list is touched.
            if (cLicense.ChkLicense("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI") == 0)
            {   //「組織ソート機能」
                cLicense.DispHelp("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI", "組織ソート機能");
                return;
            }

            //登録日＞現在日かチェック
            CDakokuInfo cInfo = new CDakokuInfo();
            // A failed date check also returns before any change, so the list and the stored order
            // stay as they were.
            if (cInfo.ChkRegistDate() == false)
            {
                MessageBox.Show(this, "このマシンの日付が不正です", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //選択している組織の位置
            nowpoint = ListSyozoku.SelectedIndex;
            // 入替対象のオブジェクトを一時的に格納
            item = ListSyozoku.SelectedItem;
            // リストボックスに順位の上のものを入れる
            ListSyozoku.Items.Insert(nowpoint - 1, item);
            // 元のオブジェクトの位置情報を削除
            ListSyozoku.Items.RemoveAt(nowpoint + 1);
            // もともと選択していたアイテムに戻る
            this.ListSyozoku.SelectedIndex = nowpoint - 1;

            // Each single move is saved at once rather than when the form closes.
            UpdOrder();
        }

        /// <summary>
        /// 組織変更・削除行で下への矢印ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // Trace for [A,B,C,D] with B at index 1: inserting B at 3 gives [A,B,C,B,D], removing
            // index 1 gives [A,C,B,D], and index 2 is selected; inserting first keeps the removal
            // index unchanged.
            int nowpoint = -1;
            object item = null;
            //ライセンスチェック
            CLicenseInfo cLicense = new CLicenseInfo();
            // Same license gate as the up arrow, checked before any change.
            if (cLicense.ChkLicense("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI") == 0)
            {   //「組織ソート機能」
                cLicense.DispHelp("NmU4ZjVmNThkOWVmYzMyODA4Y2RkOGY4MGMwZDFiMTI", "組織ソート機能");
                return;
            }

            //登録日＞現在日かチェック
            CDakokuInfo cInfo = new CDakokuInfo();
            // Same date check as the up arrow; returning here leaves the order untouched.
            if (cInfo.ChkRegistDate() == false)
            {
                MessageBox.Show(this, "このマシンの日付が不正です", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            //選択している組織
            nowpoint = ListSyozoku.SelectedIndex;
            // 入替対象のオブジェクトを一時的に格納
            item = ListSyozoku.SelectedItem;
            // リストボックスの一つ下の位置の後ろに入れる
            ListSyozoku.Items.Insert(nowpoint + 2, item);
            // 元のオブジェクトの位置情報を削除
            ListSyozoku.Items.RemoveAt(nowpoint);
            // もともと選択していたアイテムに戻る
            this.ListSyozoku.SelectedIndex = nowpoint + 1;

            //並び順の更新
            UpdOrder();
        }

        /// <summary>
        /// 終了ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which sets the dialog result from _retCode.
            this.Close();
        }

        /// <summary>
        /// 組織の順序更新
        /// </summary>
        private void UpdOrder()
        {
            // Rewrites the order of every listed organization, not only the two that were swapped.
            CSoshikiInfo cSosh = new CSoshikiInfo();
            ArrayList alOrder = new ArrayList();

            for (int i = 0; i < ListSyozoku.Items.Count; i++)
            {
                SoshikiInfo info;
                info = new SoshikiInfo();
                // Looks the number up by the displayed text, so this depends on m_hsTable matching
                // the list contents.
                info.group_no = (int)m_hsTable[ListSyozoku.Items[i].ToString()];  //組織番号
                // For [A,C,B,D], A gets 1, C gets 2, B gets 3 and D gets 4.
                info.group_order = i + 1;  //表示順序=リスト上の順序+1
                alOrder.Add(info);
            }

            // The result of this call is not checked; _retCode becomes OK regardless.
            cSosh.UpdGroupOrder(alOrder);
            _retCode = DialogResult.OK;
        }

        private void FormSelectGroup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every kind of close, including the window's close box, so the caller always
            // gets OK after a saved change.
            this.DialogResult = _retCode;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-managed components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form releases its own controls and handles after the components are freed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.ListSyozoku = new System.Windows.Forms.ListBox();
            this.btnUpd = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ListSyozoku
            // 
            this.ListSyozoku.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ListSyozoku.FormattingEnabled = true;
            this.ListSyozoku.ItemHeight = 19;
            this.ListSyozoku.Location = new System.Drawing.Point(12, 12);
            this.ListSyozoku.Name = "ListSyozoku";
            this.ListSyozoku.ScrollAlwaysVisible = true;
            this.ListSyozoku.Size = new System.Drawing.Size(301, 213);
            this.ListSyozoku.TabIndex = 0;
            this.ListSyozoku.SelectedIndexChanged += new System.EventHandler(this.ListSyozoku_SelectedIndexChanged);
            // 
            // btnUpd
            // 
            this.btnUpd.Enabled = false;
            this.btnUpd.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUpd.Location = new System.Drawing.Point(319, 84);
            this.btnUpd.Name = "btnUpd";
            this.btnUpd.Size = new System.Drawing.Size(75, 30);
            this.btnUpd.TabIndex = 3;
            this.btnUpd.Text = "更新";
            this.btnUpd.UseVisualStyleBackColor = true;
            this.btnUpd.Click += new System.EventHandler(this.btnUpd_Click);
            // 
            // btnDown
            // 
            this.btnDown.Enabled = false;
            this.btnDown.Location = new System.Drawing.Point(319, 48);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 30);
            this.btnDown.TabIndex = 2;
            this.btnDown.Text = "▼";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point(319, 12);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 30);
            this.btnUp.TabIndex = 1;
            this.btnUp.Text = "▲";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(319, 231);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 30);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "終了";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormSelectGroup
            // 
            this.AutoScaleDimensions = this.CurrentAutoScaleDimensions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 266);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnUpd);
            this.Controls.Add(this.ListSyozoku);
            this.Name = "FormSelectGroup";
            this.RightToLeftLayout = true;
            this.Text = "既存組織更新";
            this.Load += new System.EventHandler(this.FormSelectGroup_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSelectGroup_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
