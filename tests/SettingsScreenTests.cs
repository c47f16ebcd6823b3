/*
 * Drives the settings screens as a user would: it shows each form, fills controls found by name
 * through the base class's Find, and clicks buttons through Click. It then checks the result
 * through the data classes. The tests cover adding and renaming groups, state labels on the board,
 * backup settings and the backup schedule, reordering users during the trial, the company's totals
 * setting, and screens that are closed without saving.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jp.dip.pellara.Data;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Forms;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class SettingsScreenTests : TestDb
    {
        /// <summary>
        /// The dialog result is read before Close, so it is the value that the insert click left.
        /// </summary>
        private static DialogResult SaveGroup(FormAddGroup f, string name)
        {
            f.Show();
            Find<TextBox>(f, "txtGroup").Text = name;
            Click(f, "btnInsert");
            DialogResult result = f.DialogResult;
            f.Close();
            return result;
        }

        [Fact]
        public void AGroupIsAddedUnderAFreeNameAndKeepsItsOwnNameOnRenaming()
        {
            using (FormAddGroup f = new FormAddGroup((int)MDIMenuEntry.Kanri_Task_Group_Add) { commit = true })
                Assert.Equal(DialogResult.OK, SaveGroup(f, "営業"));
            // A name that differs only by surrounding spaces is refused, and the dialog result
            // stays None.
            using (FormAddGroup f = new FormAddGroup((int)MDIMenuEntry.Kanri_Task_Group_Add) { commit = true })
                Assert.Equal(DialogResult.None, SaveGroup(f, " 営業 "));
            int no = new CSoshikiInfo().GetGroupNo("営業");
            // The update mode is built from the screen-type flags. Saving the unchanged name is
            // accepted, so the group is not treated as a duplicate of itself.
            using (FormAddGroup f = new FormAddGroup(DakokuCom.SCREEN_TYPE_USER | DakokuCom.SCREEN_TYPE_UPD) { groupNo = no })
            {
                f.Show();
                Assert.Equal("営業", Find<TextBox>(f, "txtGroup").Text);
                Click(f, "btnInsert");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            DataSet ds = new DataSet();
            new CSoshikiInfo().GetAllGroup(ref ds);
            // The unassigned group 未所属 comes first, ahead of the one that was added.
            Assert.Equal(new[] { "未所属", "営業" }, Array.ConvertAll(ds.Tables[0].Select(), r => (string)r["GROUP_NAME"]));
        }

        [Fact]
        public void TheStateLabelsSetInTheCommonSettingsAreShownOnTheBoard()
        {
            int id = AddUser("山田", "0102030405060708");
            using (FormCommonSetting f = new FormCommonSetting())
            {
                f.Show();
                // The arrival label is changed to 在席, and a punch one minute ago then shows that
                // label on the rebuilt board.
                Find<TextBox>(f, "txtSyukin").Text = "在席";
                Click(f, "btnOK");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            new CDakokuInfo().SetDakoku(id, DateTime.Now.AddMinutes(-1));
            new CDbConfig().CreateKintaiList();
            DataSet ds = new DataSet();
            new CViewInfo().GetKintaiList(ref ds);
            Assert.Equal("在席", ds.Tables[0].Rows[0]["MEISYO"]);
        }

        [Fact]
        public void TheBackupSettingIsStoredAndTheFirstBackupMadeAtOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dakoku-backup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (FormBackUp f = new FormBackUp())
            {
                f.Show();
                Find<RadioButton>(f, "rdbtnBackup").Checked = true;
                Find<TextBox>(f, "txtSaveFile").Text = dir;
                // The hour spinner is stored as dbbackup_span, and the checked box makes one
                // backup at once.
                Find<NumericUpDown>(f, "numUD").Value = 3;
                Find<CheckBox>(f, "chkWithBackUp").Checked = true;
                Click(f, "btnOK");
            }
            Assert.Single(Directory.GetFiles(dir, "backup*.mdb"));
            DataSet ds = new DataSet();
            Assert.True(new CDbConfig().GetBackUpInfo(ref ds));
            Assert.Equal("3", ds.Tables[0].Select("column_name = 'dbbackup_span'")[0]["column_value"]);
            Assert.Equal(dir, ds.Tables[0].Select("column_name = 'dbbackup_path'")[0]["column_value"]);
        }

        [Fact]
        public void UsersAreReorderedOnTrialButNotOnceTheTrialHasEnded()
        {
            int a = AddUser("山田", "0102030405060708");
            int b = AddUser("佐藤", "1111111111111111");
            Func<int[]> order = () =>
            {
                DataSet ds = new DataSet();
                new CUserInfo().GetUserList(DakokuCom.AUTHORITY_TYPE_USER, false, ref ds);
                return Array.ConvertAll(ds.Tables[0].Select(), r => (int)r["USER_ID"]);
            };
            using (FormSelectUser f = new FormSelectUser((int)MDIMenuEntry.Kanri_Task_User_Upd))
            {
                f.Show();
                DataGridView list = Find<DataGridView>(f, "dgvUserList");
                // Both the current cell and the selection are set to the second row before a move
                // button is clicked.
                list.CurrentCell = list.Rows[1].Cells["USER_NAME"];
                list.Rows[1].Selected = true;
                Click(f, "btnUp");
                Assert.Equal(new[] { b, a }, order());
                Click(f, "btnDn");
                Assert.Equal(new[] { a, b }, order());
                // the user moved stays the current one, whom 更新 opens
                Assert.Equal(b, list.CurrentRow.Cells["USER_ID"].Value);

                // Moving the licence start date far into the past ends the trial; btnUp then
                // leaves the order as it was.
                jp.dip.pellara.Data.CDataBase.CreateInstance().update2("UPDATE T_LICENSE SET START_DATE='20000101'", new System.Collections.Hashtable());
                list.CurrentCell = list.Rows[1].Cells["USER_NAME"];
                list.Rows[1].Selected = true;
                Click(f, "btnUp");
                Assert.Equal(new[] { a, b }, order());
            }
        }

        [Fact]
        public void TheCompanysTotalsSettingIsTheOneItsUsersGet()
        {
            int id = AddUser("山田", "0102030405060708");
            using (FormSyukeiSetting f = new FormSyukeiSetting((int)MDIMenuEntry.Kanri_Task_Syukei))
            {
                f.Show();
                Find<ComboBox>(f, "cmbSub").SelectedIndex = 0;
                Find<NumericUpDown>(f, "numUD1").Value = 15;
                Click(f, "btnOK");
                Assert.Equal(DialogResult.OK, f.DialogResult);
                f.Close();
            }
            CProfile profile = new CProfile();
            Assert.Equal("15", profile.GetStringByInfo(profile.GetProfileUser(DakokuCom.PROFILE_KBN.PROFILE_KBN_SYUKEI, id), "round_kaishi_span"));
        }

        [Fact]
        public void TheSoundAndTotalsSettingsClosedUnsavedLeaveNoTransactionOpen()
        {
            // Each screen is shown and then closed without saving.
            Form[] screens = { new FormSoundSetting((int)MDIMenuEntry.Kanri_Task_Syukei) { commit = true }, new FormSyukeiSetting((int)MDIMenuEntry.Kanri_Task_Syukei) };
            for (int i = 0; i < screens.Length; i++)
            {
                using (Form f = screens[i])
                {
                    f.Show();
                    f.Close();
                }
                // a user added next is stored at once: no rollback of a transaction left open undoes it
                string idm = "010203040506070" + i;
                AddUser("山田", idm);
                // The user is still found after this rollback, which shows that no transaction was
                // left open by the screen.
                CDataBase.CreateInstance().rollback();
                Assert.True(new CUserInfo().GetUserId(idm, DakokuCom.AUTHORITY_TYPE_USER) > 0, screens[i].GetType().Name);
            }
        }

        [Fact]
        public void TheFolderPickedIsTheBackupFolderAndTheMainWindowBacksUpAtTheSetHour()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dakoku-backup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (FormBackUp f = new FormBackUp())
            {
                f.Show();
                Find<RadioButton>(f, "rdbtnBackup").Checked = true;
                // The picker opens modally inside PerformClick, so a timer ticking every 50 ms
                // fills in the path and presses OK on every open picker. ToList copies OpenForms
                // first, because closing a picker changes that collection.
                using (Timer timer = new Timer() { Interval = 50 })
                {
                    timer.Tick += delegate
                    {
                        foreach (FormDirPickerDialog picker in Application.OpenForms.OfType<FormDirPickerDialog>().ToList())
                        {
                            picker.selectedPath = dir;
                            Find<Button>(picker, "btnOK").PerformClick();
                        }
                    };
                    timer.Start();
                    Find<Button>(f, "btnOpenFDialog").PerformClick();
                }
                Assert.Equal(dir, Find<TextBox>(f, "txtSaveFile").Text);
                // The backup hour is set to the current hour, with no backup at once, so the
                // folder stays empty until the main window's start takes the backup.
                Find<NumericUpDown>(f, "numUD").Value = DateTime.Now.Hour;
                Find<CheckBox>(f, "chkWithBackUp").Checked = false;
                Click(f, "btnOK");
                f.Close();
            }
            Assert.Empty(Directory.GetFiles(dir, "backup*.mdb"));
            using (FormMain main = new FormMain(DakokuCom.SCREEN_TYPE_MAIN))
            {
                main.Show();
                main.Close();
            }
            Assert.Single(Directory.GetFiles(dir, "backup*.mdb"));
        }
    }
}
