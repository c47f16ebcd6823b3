using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.ExControl;
using jp.dip.pellara.Dakoku.Forms;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class AdminScreenTests : TestDb
    {
        /// <summary>
        /// Registers a user with the given card through the add form. The dialog result tells
        /// whether the form accepted it.
        /// </summary>
        private static DialogResult RegisterUser(string name, string idm)
        {
            using (FormAddUser f = new FormAddUser((int)MDIMenuEntry.Kanri_Task_User_Add))
            {
                f.Show();
                Card(idm);
                // The name is typed only once the form reports the card as read, so the click
                // below registers that card.
                WaitFor(() => Find<Label>(f, "lblFelica").Text == DakokuCom.MSG_FELICA_ON);
                Find<TextBox>(f, "txtUserName").Text = name;
                Click(f, "btnAddUser");
                Card("");
                return f.DialogResult;
            }
        }

        [Fact]
        public void AUserRegisteredWithACardClocksInAndACardAlreadyRegisteredIsRefused()
        {
            Assert.Equal(DialogResult.OK, RegisterUser("山田", "0102030405060708"));
            // The same card a second time leaves the form open with no result.
            Assert.Equal(DialogResult.None, RegisterUser("佐藤", "0102030405060708"));
            int id = new CUserInfo().GetUserId("0102030405060708", DakokuCom.AUTHORITY_TYPE_USER);
            Assert.True(id > 0);

            using (FormMain main = new FormMain(DakokuCom.SCREEN_TYPE_MAIN))
            {
                main.Show();
                main.Touch("0102030405060708", DateTime.Now);
                Assert.StartsWith("山田さん　出勤", Find<Label>(main, "lblMessage").Text);
                main.Close();
            }
        }

        [Fact]
        public void ABreakInTheCompanysWorkHoursPutsAClockedInUserOnBreakWithTheBreakSound()
        {
            int id = AddUser("山田", "0102030405060708");
            DateTime now = DateTime.Now;
            using (FormTaiseiSet f = new FormTaiseiSet((int)MDIMenuEntry.Kanri_Task_Kinmu) { commit = true })
            {
                f.Show();
                Find<ComboBox>(f, "cmbSub").SelectedIndex = 0;
                // an empty list has nothing to update or delete
                Assert.False(Find<Button>(f, "btnDel1").Enabled || Find<Button>(f, "btnUpd1").Enabled);
                Find<ComboBox>(f, "cmbShubetu1").SelectedValue = (int)DakokuCom.KINMU_KBN.KINMU_KBN_KYUKEI;
                // Keeps the break within today. At 0 o'clock it starts at midnight, and at 23
                // o'clock it ends at 23:59, the 1439th minute.
                Find<DateTimePicker>(f, "dtpStart1").Value = now.Hour == 0 ? now.Date : now.AddHours(-1);
                Find<DateTimePicker>(f, "dtpEnd1").Value = now.Hour == 23 ? now.Date.AddMinutes(1439) : now.AddHours(1);
                Click(f, "btnAdd1");
                Assert.Equal(1, Find<DataGridView>(f, "dgvTimeList1").Rows.Count);
                Click(f, "btnReg");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            // Clocked in two hours ago, before the break that began at most an hour ago, so the
            // main window should show him on break.
            new CDakokuInfo().SetDakoku(id, now.AddHours(-2));
            // the break sound is a file whose last access is older than its content
            string wave = System.IO.Path.GetTempFileName() + ".wav";
            System.IO.File.Copy(System.IO.Path.Combine(CSoundInfo.GetWinDir(), "Media", "chimes.wav"), wave);
            System.IO.File.SetLastAccessTime(wave, new DateTime(2000, 1, 1));
            new CDbConfig().AddDefaultInfo(new System.Collections.Generic.Dictionary<string, string> { { DakokuCom.WAVE_KYUKEI, wave } });
            using (FormMain main = new FormMain(DakokuCom.SCREEN_TYPE_MAIN))
            {
                main.Show();
                DataSet ds = new DataSet();
                new CViewInfo().GetKintaiList(ref ds);
                Assert.Equal("休憩", ds.Tables[0].Rows[0]["MEISYO"]);
                // Playing the sound reads the file, which moves its last access past 2000.
                WaitFor(() => System.IO.File.GetLastAccessTime(wave).Year > 2000);
                Assert.NotEqual(2000, System.IO.File.GetLastAccessTime(wave).Year);

                // clocked out and in again within the minute, he goes back on break at the
                // minute's rebuild, and the sound plays again
                main.Touch("0102030405060708", DateTime.Now);
                main.Touch("0102030405060708", DateTime.Now.AddSeconds(1));
                System.IO.File.SetLastAccessTime(wave, new DateTime(2000, 1, 1));
                // Clearing the last refresh time makes the main window rebuild now instead of a
                // minute later.
                typeof(FormMain).GetField("_lastRefresh", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(main, DateTime.MinValue);
                WaitFor(() => System.IO.File.GetLastAccessTime(wave).Year > 2000);
                Assert.NotEqual(2000, System.IO.File.GetLastAccessTime(wave).Year);
                main.Close();
            }
        }

        [Fact]
        public void TheGroupsGreetingIsTheOneItsUsersGet()
        {
            int group = 0;
            new CSoshikiInfo().AddGroup("営業", ref group);
            int id = AddUser("山田", "0102030405060708", group);
            using (FormSoundSetting f = new FormSoundSetting(DakokuCom.SCREEN_TYPE_SOSHIKI | DakokuCom.SCREEN_TYPE_USER | DakokuCom.SCREEN_TYPE_ADD) { groupNo = group, commit = true })
            {
                f.Show();
                Find<ComboBox>(f, "cmbSub").SelectedIndex = 0;
                Find<TextBox>(f, "txtFirst").Text = "営業部、おはよう";
                Click(f, "btnInsert");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            UserInfo u = new UserInfo() { user_id = id };
            // Starts from the default message, so only the group's greeting can change it.
            SoundInfo s = new SoundInfo() { strMsg_in_1st = DakokuCom.DEFAULT_IN_1ST_MSG };
            new CSoundInfo().GetAllMySoundInfo(ref u, ref s);
            Assert.Equal("営業部、おはよう", s.strMsg_in_1st);
        }

        [Fact]
        public void OnlyTheKeyOfTheSelectedLicenceRegistersIt()
        {
            using (FormAddIn f = new FormAddIn())
            {
                f.Show();
                ComboBox licences = Find<ComboBox>(f, "cmbLicense");
                string key = licences.SelectedValue.ToString();
                // A wrong key is refused: ChkLicense still gives 2 for the key, and gives 1 once
                // the right key is typed.
                Find<TextBox>(f, "txtKey").Text = key + "x";
                Click(f, "btnRegist");
                Assert.Equal(2, new CLicenseInfo().ChkLicense(key));
                Find<TextBox>(f, "txtKey").Text = key;
                Click(f, "btnRegist");
                Assert.Equal(1, new CLicenseInfo().ChkLicense(key));
                Assert.Equal(2, ((DataTable)licences.DataSource).Rows.Count);
            }
        }

        [Fact]
        public void TheWorkHoursAppliedOverAPeriodBecomeShiftsOnWorkingDaysOnly()
        {
            using (FormTaiseiSet f = new FormTaiseiSet((int)MDIMenuEntry.Kanri_Task_Kinmu) { commit = true })
            {
                f.Show();
                Find<ComboBox>(f, "cmbSub").SelectedIndex = 0;
                Find<ComboBox>(f, "cmbShubetu1").SelectedValue = (int)DakokuCom.KINMU_KBN.KINMU_KBN_TUJYO;
                Find<DateTimePicker>(f, "dtpStart1").Value = DateTime.Today.AddHours(9);
                Find<DateTimePicker>(f, "dtpEnd1").Value = DateTime.Today.AddHours(17);
                Find<RadioButton>(f, "rdoTimeSetOff1").Checked = true;
                Click(f, "btnAdd1");
                Click(f, "btnReg");
                f.Close();
            }
            // This sets the company's weekly day off. The expected shifts below leave out the
            // Sunday at the end of the period.
            new CWeekHoliday().AddWeekHoliday(new WeekHolidayInfo() { calendar_year = -1, calendar_month = -1, calendar_day = -1, week_count = -1, week = 0, date_type = 1, date_name = "", kokyu_base_id = new CWeekHoliday().AddDefaultKokyu(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0) });

            DateTime friday = new DateTime(2026, 12, 4), sunday = friday.AddDays(2);
            using (FormShift f = new FormShift((int)MDIMenuEntry.Kanri_Task_Shift) { commit = true })
            {
                f.Show();
                Find<DateTimePicker>(f, "dtpStart").Value = friday;
                Find<DateTimePicker>(f, "dtpEnd").Value = sunday;
                // the confirmation, then the thread's "反映しました。"
                Click(f, "btnUpd", DialogResult.OK, 2);
                // A fixed half-second pause before registering, for the work the thread does after
                // its message.
                DateTime until = DateTime.Now.AddMilliseconds(500);
                WaitFor(() => DateTime.Now > until);
                Click(f, "btnReg");
                Assert.Equal(DialogResult.OK, f.DialogResult);
                f.Close();
            }
            CShift shift = new CShift();
            ShiftInfo[] shifts = shift.GetShift(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0, friday, sunday);
            // kaishi_datetime is yyyyMMddHHmm, so 202612040900 is 9:00 on the Friday. The Sunday
            // gets no shift.
            Assert.Equal(new[] { "202612040900", "202612050900" }, Array.ConvertAll(shifts, x => x.kaishi_datetime));
            Assert.Equal("202612041700", shifts[0].syuryo_datetime);
            // The slot was added with rdoTimeSetOff1 checked, which the test expects to give fixed
            // rounding.
            Assert.Equal(DakokuCom.KYUKEI_ROUND_KBN.KYUKEI_ROUND_KBN_FIXED, shifts[0].round_kbn);
        }

        [Fact]
        public void AWorkHourSlotAcrossMidnightOverAnEarlyMorningSlotIsRefused()
        {
            using (FormTaiseiSet f = new FormTaiseiSet((int)MDIMenuEntry.Kanri_Task_Kinmu) { commit = true })
            {
                f.Show();
                Find<ComboBox>(f, "cmbSub").SelectedIndex = 0;
                Find<ComboBox>(f, "cmbShubetu1").SelectedValue = (int)DakokuCom.KINMU_KBN.KINMU_KBN_TUJYO;
                Find<RadioButton>(f, "rdoTimeSetOff1").Checked = true;
                Find<DateTimePicker>(f, "dtpStart1").Value = DateTime.Today.AddHours(1);
                Find<DateTimePicker>(f, "dtpEnd1").Value = DateTime.Today.AddHours(3);
                Click(f, "btnAdd1");
                Find<DateTimePicker>(f, "dtpStart1").Value = DateTime.Today.AddHours(22);
                // 22:00 to 6:00 runs past midnight and so covers the 1:00 to 3:00 slot already in
                // the list.
                Find<DateTimePicker>(f, "dtpEnd1").Value = DateTime.Today.AddHours(6);
                // 時間が重複しています
                Click(f, "btnAdd1", DialogResult.OK, 1);
                Assert.Equal(1, Find<DataGridView>(f, "dgvTimeList1").Rows.Count);
                f.Close();
            }
        }

        private static void Mouse(Control control, string handler, int x)
        {
            // Calls the protected mouse handler directly with a single left click at (x, 5).
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
        }

        [Fact]
        public void AShiftBarEditedInItsDetailShowsItsNewTimes()
        {
            using (ExShiftTimePicture empty = new ExShiftTimePicture())
            {
                // the mouse over a chart that has no list yet
                Mouse(empty, "OnMouseMove", 5);
            }
            ShiftInfo si = new ShiftInfo() { target_type = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, kinmu_kbn = DakokuCom.KINMU_KBN.KINMU_KBN_TUJYO };
            si.dt_kaishi_datetime = DateTime.Today.AddHours(1);
            si.dt_syuryo_datetime = DateTime.Today.AddHours(3);
            new CShift().AddShift(si);
            using (FormShift f = new FormShift((int)MDIMenuEntry.Kanri_Task_Shift) { commit = true })
            using (Timer timer = new Timer() { Interval = 50 })
            {
                f.Show();
                ExShiftTimeLabel bar = Find<ExShiftTimePicture>(f, "pboxTime").Controls.OfType<ExShiftTimeLabel>().Single();
                // The detail form opened by the double click is answered from the timer, because
                // the double click returns only after that form closes.
                timer.Tick += delegate
                {
                    foreach (FormTimeEdit edit in Application.OpenForms.OfType<FormTimeEdit>().ToList())
                    {
                        Find<DateTimePicker>(edit, "dtpEnd").Value = DateTime.Today.AddHours(4);
                        Find<Button>(edit, "btnOK").PerformClick();
                    }
                };
                timer.Start();
                Mouse(bar, "OnMouseDoubleClick", 5);
                // Both times use the current culture's general format, and the end is now 4:00.
                Assert.Equal(string.Format("{0:G} - {1:G}", DateTime.Today.AddHours(1), DateTime.Today.AddHours(4)), bar.Text);
                f.Close();
            }
        }
    }
}
