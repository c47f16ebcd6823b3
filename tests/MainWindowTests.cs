/*
 * Runs the main window and the card screens with users added to the test database. Card touches go
 * to FormMain.Touch and FormFelicaChk.CheckCard as ID strings, and the tests read the status and
 * message labels and the data classes back. One test opens every sub screen reachable from the
 * admin menu and from the user, group and output forms, and checks that each is disposed after
 * closing. Others cover registering the first administrator and an unplugged reader, using
 * TestDb's Card and WaitFor and the file named by FELICA_CARD_FILE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Forms;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class MainWindowTests : TestDb
    {
        private static string Text(Form form, string name)
        {
            return Find<Label>(form, name).Text;
        }

        [Fact]
        public void ACardTouchPunchesInThenOutWithTheGreetingAndTheBoard()
        {
            int id = AddUser("山田", "0102030405060708");
            using (FormMain main = new FormMain(DakokuCom.SCREEN_TYPE_MAIN))
            {
                main.Show();
                DateTime now = DateTime.Now;
                // The first touch punches in: the status shows MSG_FELICA_ON, and the message is
                // the name, 出勤, the time as HH:mm and the first-arrival greeting.
                main.Touch("0102030405060708", now);
                Assert.Equal(DakokuCom.MSG_FELICA_ON, Text(main, "lblStatus"));
                Assert.Equal("山田さん　出勤 " + now.ToString("HH:mm") + "　" + DakokuCom.DEFAULT_IN_1ST_MSG, Text(main, "lblMessage"));
                // An empty ID puts the status back to MSG_FELICA_SET. The next touches, one second
                // apart, give 退勤 and then a second 出勤 with its own greeting.
                main.Touch("", now);
                Assert.Equal(DakokuCom.MSG_FELICA_SET, Text(main, "lblStatus"));
                main.Touch("0102030405060708", now.AddSeconds(1));
                Assert.Contains("退勤", Text(main, "lblMessage"));
                Assert.EndsWith(DakokuCom.DEFAULT_OUT_MSG, Text(main, "lblMessage"));
                main.Touch("0102030405060708", now.AddSeconds(2));
                Assert.EndsWith(DakokuCom.DEFAULT_IN_2ND_MSG, Text(main, "lblMessage"));

                DataSet ds = new DataSet();
                new CViewInfo().GetKintaiList(ref ds);
                // After the last punch in, the board shows the user as 出勤.
                Assert.Equal("出勤", ds.Tables[0].Select("USER_ID = " + id)[0]["MEISYO"]);
                main.Close();
            }
        }

        [Fact]
        public void AnUnknownCardIsNotPunchedAndAnAdministratorCardIsNoUserCard()
        {
            int admin = AddUser("管理", "0A0B0C0D0E0F0001", 1, DakokuCom.AUTHORITY_TYPE_KANRI);
            using (FormMain main = new FormMain(DakokuCom.SCREEN_TYPE_MAIN))
            {
                // An administrator's card is refused on the punch screen with MSG_FELICA_NON, and
                // ChkDakokuTime gives false for that user afterwards.
                main.Touch("0A0B0C0D0E0F0001", DateTime.Now);
                Assert.Equal(DakokuCom.MSG_FELICA_NON, Text(main, "lblStatus"));
            }
            Assert.False(new CDakokuInfo().ChkDakokuTime(admin, DateTime.Now, false));
        }

        [Fact]
        public void TheCardCheckAcceptsOnlyACardOfTheAuthorityItAsksFor()
        {
            int user = AddUser("山田", "0102030405060708");
            int admin = AddUser("管理", "0A0B0C0D0E0F0001", 1, DakokuCom.AUTHORITY_TYPE_KANRI);
            using (FormFelicaChk chk = new FormFelicaChk(DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_KANRI))
            {
                // A screen asking for KANRI refuses the user card with MSG_FELICA_NON and leaves
                // DialogResult at None. It then accepts the admin card with OK and takes its id; a
                // USER screen takes the user card.
                chk.CheckCard("0102030405060708");
                Assert.Equal(DialogResult.None, chk.DialogResult);
                Assert.Equal(DakokuCom.MSG_FELICA_NON, Text(chk, "lblStatus"));
                chk.CheckCard("0A0B0C0D0E0F0001");
                Assert.Equal(DialogResult.OK, chk.DialogResult);
                Assert.Equal(admin, chk.userId);
            }
            using (FormFelicaChk chk = new FormFelicaChk(DakokuCom.SCREEN_TYPE_MAIN | DakokuCom.SCREEN_TYPE_USER))
            {
                chk.CheckCard("0102030405060708");
                Assert.Equal(user, chk.userId);
            }
        }

        /// <summary>
        /// Clicks each button, cancels every screen that opens, and returns those screens.
        /// </summary>
        private static List<Form> OpenAndCancel(Form form, params string[] buttons)
        {
            List<Form> opened = new List<Form>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while each
            // PerformClick waits inside a modal loop. Every 50 ms it cancels each new modal form,
            // which lets that button's ShowDialog return.
            using (Timer timer = new Timer() { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // Forms already cancelled stay in the list, so one that is still closing is
                    // not counted twice.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !opened.Contains(f)).ToList())
                    {
                        opened.Add(f);
                        f.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                foreach (string button in buttons)
                {
                    Button b = Find<Button>(form, button);
                    // PerformClick does nothing for a button that cannot be selected, as on a
                    // hidden tab, so its tab is selected first.
                    if (b.Parent is TabPage)
                    {
                        ((TabControl)b.Parent.Parent).SelectedTab = (TabPage)b.Parent;
                    }
                    b.PerformClick();
                }
            }
            return opened;
        }

        [Fact]
        public void TheScreensOfTheAdminMenuAndOfTheUserGroupAndOutputDialogsAreDisposedOnceClosed()
        {
            List<Form> opened = new List<Form>();
            using (FormManage manage = new FormManage())
            using (FormAddUser user = new FormAddUser((int)MDIMenuEntry.Kanri_Task_User_Add))
            using (FormAddGroup group = new FormAddGroup((int)MDIMenuEntry.Kanri_Task_Group_Add))
            using (FormOutPut output = new FormOutPut())
            {
                manage.Show();
                opened.AddRange(OpenAndCancel(manage, "btnAddUser", "btnUpdateUser", "btnAddGroup", "btnUpdGroup", "btnDakokuEdit", "btnKyukei", "btnCalendar", "btnCommon"));
                user.Show();
                opened.AddRange(OpenAndCancel(user, "btnAddShozoku", "btnShime", "btnSyukei", "btnkyukei", "btnKokyu"));
                group.Show();
                opened.AddRange(OpenAndCancel(group, "btnSoundMsg", "btnShime", "btnSyukei", "btnkyukei", "btnKokyu"));
                output.Show();
                opened.AddRange(OpenAndCancel(output, "btnShime", "btnSyukei", "btnKinmu"));
                // 21 is 8 admin buttons plus 5 user, 5 group and 3 output buttons, one modal
                // screen each.
                Assert.Equal(21, opened.Count);
                // A form closed after ShowDialog is not disposed on its own, so this checks that
                // the code showing each screen disposes it; the type name says which one was not.
                Assert.All(opened, f => Assert.True(f.IsDisposed, f.GetType().Name));
                GC.Collect();
                GC.WaitForPendingFinalizers();
                output.Close();
                group.Close();
                user.Close();
                manage.Close();
            }
        }

        [Fact]
        public void TheUsersOwnViewShowsThePunchesOfTheCardsOwner()
        {
            int id = AddUser("山田", "0102030405060708");
            AddUser("佐藤", "1111111111111111");
            CDakokuInfo dakoku = new CDakokuInfo();
            dakoku.SetDakoku(id, DateTime.Today.AddHours(9));
            dakoku.SetDakoku(id, DateTime.Today.AddHours(18));
            using (FormFelicaChk chk = new FormFelicaChk(DakokuCom.SCREEN_TYPE_MAIN | DakokuCom.SCREEN_TYPE_USER))
            using (FormDakokuEdit view = new FormDakokuEdit(DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_SEL))
            {
                // The card check gives the owner's id to the view. Today's two punches show as one
                // row from 9:00 to 18:00, and 佐藤's card is never read.
                chk.CheckCard("0102030405060708");
                view.userId = chk.userId;
                view.Show();
                DataGridView list = Find<DataGridView>(view, "dgvDakokuList");
                Assert.Equal(1, list.Rows.Count);
                Assert.Equal(DateTime.Today.AddHours(9), list.Rows[0].Cells["STRAT_TIME"].Value);
                Assert.Equal(DateTime.Today.AddHours(18), list.Rows[0].Cells["END_TIME"].Value);
                view.Close();
            }
        }

        [Fact]
        public void TheFirstStartRegistersTheFirstAdministratorWithACard()
        {
            CUserInfo users = new CUserInfo();
            Assert.Equal(0, users.GetUserCount(DakokuCom.AUTHORITY_TYPE_KANRI));
            using (FormAddUser f = new FormAddUser(1, DakokuCom.SCREEN_TYPE_SUB | DakokuCom.SCREEN_TYPE_KANRI | DakokuCom.SCREEN_TYPE_ADD))
            {
                f.Show();
                Find<TextBox>(f, "txtUserName").Text = "管理";
                // Registering without a card is refused. Once a card is read and the label shows
                // MSG_FELICA_ON, the second click registers it.
                Click(f, "btnAddUser");
                Assert.Equal(DialogResult.None, f.DialogResult);
                Card("0A0B0C0D0E0F0001");
                WaitFor(() => Find<Label>(f, "lblFelica").Text == DakokuCom.MSG_FELICA_ON);
                Click(f, "btnAddUser");
                Card("");
                f.Close();
            }
            Assert.Equal(1, users.GetUserCount(DakokuCom.AUTHORITY_TYPE_KANRI));
            // ChkAdmin gives the registered card ID of the first administrator.
            Assert.Equal("0A0B0C0D0E0F0001", users.ChkAdmin(DakokuCom.AUTHORITY_TYPE_KANRI, users.GetAdminUserId()));
        }

        [Fact]
        public void AnUnpluggedReaderIsShownOnTheMainWindowUntilItIsBack()
        {
            using (FormMain main = new FormMain(DakokuCom.SCREEN_TYPE_MAIN))
            {
                main.Show();
                // Deleting the card file makes the main window show MSG_FELICA_ERR; after
                // Card(""), the status returns to MSG_FELICA_SET.
                System.IO.File.Delete(Environment.GetEnvironmentVariable("FELICA_CARD_FILE"));
                WaitFor(() => Text(main, "lblStatus") == DakokuCom.MSG_FELICA_ERR);
                Assert.Equal(DakokuCom.MSG_FELICA_ERR, Text(main, "lblStatus"));
                Card("");
                WaitFor(() => Text(main, "lblStatus") == DakokuCom.MSG_FELICA_SET);
                Assert.Equal(DakokuCom.MSG_FELICA_SET, Text(main, "lblStatus"));
                main.Close();
            }
        }
    }
}
