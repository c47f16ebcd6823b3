/*
 * Drives the application's dialogs as a user would: each test builds a form with a screen type,
 * shows it, sets controls found by name and clicks buttons. It then checks the dialog result and
 * what the data classes read back from the test database. The tests cover manual punches, closing
 * days, days off, the holiday calendar, statistics on the main window, shift times and punch
 * editing. The AddUser, Find and Click helpers come from TestDb.
 */
using System;
using System.Data;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Forms;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class DialogTests : TestDb
    {
        [Fact]
        public void AManualPunchIsStoredAsEditedAndOneAtAnExistingSecondIsRefused()
        {
            int id = AddUser("山田", "0102030405060708");
            DateTime at = DateTime.Today.AddHours(8);
            // The same date and time is entered twice. The first OK saves and gives
            // DialogResult.OK; the second is refused and leaves DialogResult at None.
            for (int i = 0; i < 2; i++)
            {
                using (FormShudou f = new FormShudou((int)DakokuCom.ScreenType.打刻修正管理画面_手動打刻) { userId = id })
                {
                    f.Show();
                    Find<DateTimePicker>(f, "dtpDate").Value = at.Date;
                    Find<DateTimePicker>(f, "dtpTime").Value = at;
                    Click(f, "btnOK");
                    Assert.Equal(i == 0 ? DialogResult.OK : DialogResult.None, f.DialogResult);
                }
            }
            DataSet ds = new DataSet();
            // A count of 1 shows that the refused entry added nothing. The 8:00 punch is stored as
            // the text 080000, and UPD_FG marks it as manually entered.
            Assert.Equal(1, new CDakokuInfo().GetDakokuList(id, ref ds));
            Assert.Equal("080000", ds.Tables[0].Rows[0]["DAKOKU_TIME"]);
            Assert.True((bool)ds.Tables[0].Rows[0]["UPD_FG"]);
        }

        [Fact]
        public void AClosingDaySetForAUserIsTheOneTheOutputReads()
        {
            int id = AddUser("山田", "0102030405060708");
            CProfile profile = new CProfile();
            // Before the dialog, the user has no closing day, and it reads as an empty string.
            Assert.Equal("", profile.GetStringByInfo(profile.GetProfileUser(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, id), "shime_day"));
            // The KOJIN bit makes the form's target personal, so the setting is written to this
            // user's profile under userId.
            using (FormSimebi f = new FormSimebi(DakokuCom.SCREEN_TYPE_KOJIN | DakokuCom.SCREEN_TYPE_ADD) { userId = id, targetName = "山田" })
            {
                f.Show();
                Find<NumericUpDown>(f, "numShime").Value = 20;
                Click(f, "btnOK");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            // The 20 set in numShime comes back as the text "20".
            Assert.Equal("20", profile.GetStringByInfo(profile.GetProfileUser(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, id), "shime_day"));
        }

        [Fact]
        public void WeeklyAndDatedDaysOffOfAUserAreTheDayTypesOfTheShiftChart()
        {
            int id = AddUser("山田", "0102030405060708");
            // 7 December 2026 is a Monday, so the three dates run Monday, Tuesday, Wednesday.
            DateTime monday = new DateTime(2026, 12, 7), tuesday = monday.AddDays(1), wednesday = monday.AddDays(2);
            using (FormKokyu f = new FormKokyu(DakokuCom.SCREEN_TYPE_KOJIN | DakokuCom.SCREEN_TYPE_ADD) { userId = id, groupNo = 1, targetName = "山田" })
            {
                f.Show();
                // chkWeek1 marks Monday as a weekly day off and btnAdd adds Wednesday as a dated
                // day off, both saved by OK; Tuesday stays a working day.
                Find<CheckBox>(f, "chkWeek1").Checked = true;
                Find<DateTimePicker>(f, "dtpDay").Value = wednesday;
                Click(f, "btnAdd");
                Click(f, "btnOK");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            CWeekHoliday week = new CWeekHoliday();
            // IsWeekHoliday gives 1 for either kind of day off and 0 for a working day.
            Assert.Equal(1, week.IsWeekHoliday(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, id, monday));
            Assert.Equal(0, week.IsWeekHoliday(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, id, tuesday));
            Assert.Equal(1, week.IsWeekHoliday(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, id, wednesday));

            DataSet ds = new DataSet();
            // The chart for group 1 over the three days, filtered to this user, gives DATE_TYPE 1,
            // 0, 1, matching the days off set above.
            week.GetCalendarBySpanForUser(monday, wednesday, 1, ref ds);
            Assert.Equal(new[] { 1, 0, 1 }, Array.ConvertAll(ds.Tables[0].Select("USER_ID = " + id), r => (int)r["DATE_TYPE"]));
        }

        [Fact]
        public void AHolidayAddedToTheCalendarIsANationalHoliday()
        {
            CNationalHoliday holiday = new CNationalHoliday();
            Assert.True(holiday.IsNationalHoliday(new DateTime(2027, 1, 11)));   // 成人の日, the 2nd Monday
            // 29 December 2026 is not a holiday until the dialog adds it.
            Assert.False(holiday.IsNationalHoliday(new DateTime(2026, 12, 29)));
            using (FormCalendar f = new FormCalendar())
            {
                f.Show();
                Find<ComboBox>(f, "cmbKind").SelectedIndex = 1;
                Find<NumericUpDown>(f, "numMonth").Value = 12;
                Find<NumericUpDown>(f, "numDay").Value = 29;
                Find<TextBox>(f, "txtName").Text = "年末休暇";
                // The second click with the same fields must not add a row, so 年末休暇 appears once
                // in the grid's table.
                Click(f, "btnAdd");
                Click(f, "btnAdd");
                DataGridView list = Find<DataGridView>(f, "dgvHoliday");
                Assert.Single(((DataTable)list.DataSource).Select("名前 = '年末休暇'"));
                // a row selected loads all its fields: 更新 without a change keeps it as it was
                Find<NumericUpDown>(f, "numMonth").Value = 10;
                Find<NumericUpDown>(f, "numDay").Value = 31;
                foreach (DataGridViewRow row in list.Rows)
                {
                    if ((string)row.Cells["名前"].Value == "山の日")
                    {
                        list.CurrentCell = row.Cells["名前"];
                    }
                }
                Click(f, "btnUpd");
                Assert.Equal("8/11", ((DataTable)list.DataSource).Select("名前 = '山の日'")[0]["日付"]);
            }
            // The day added through the dialog now counts for IsNationalHoliday as well.
            Assert.True(holiday.IsNationalHoliday(new DateTime(2026, 12, 29)));
        }

        [Fact]
        public void AStatisticAddedIsCountedOnTheMainWindow()
        {
            int id = AddUser("山田", "0102030405060708");
            AddUser("佐藤", "1111111111111111");
            // A punch a minute ago for 山田 and none for 佐藤 give one user at work and one not, once
            // CreateKintaiList has run.
            new CDakokuInfo().SetDakoku(id, DateTime.Now.AddMinutes(-1));
            new CDbConfig().CreateKintaiList();
            using (FormToukei f = new FormToukei((int)MDIMenuEntry.Kanri_Task_User_Add))
            {
                f.Show();
                // Two statistics are added in turn, one per selected value, and GetToukeiMsg lists
                // them in that order, each counting one of the two users over 全体.
                Find<ComboBox>(f, "cmbToukei").SelectedValue = 1;
                Click(f, "btnAdd");
                Find<ComboBox>(f, "cmbToukei").SelectedValue = 0;
                Click(f, "btnAdd");
            }
            Assert.Equal(new[] { "全体 出勤中：1人", "全体 未出勤：1人" }, new CViewInfo().GetToukeiMsg().ToArray());
        }

        [Fact]
        public void AShiftEditedInItsDetailKeepsWithinItsNeighboursAndCanBeDeleted()
        {
            CShift shift = new CShift();
            ShiftInfo first = new ShiftInfo() { target_type = DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, kinmu_kbn = DakokuCom.KINMU_KBN.KINMU_KBN_TUJYO };
            first.dt_kaishi_datetime = new DateTime(2026, 12, 1, 9, 0, 0);
            first.dt_syuryo_datetime = new DateTime(2026, 12, 1, 12, 0, 0);
            first.shift_id = shift.AddShift(first);
            // second keeps first's target and work type but runs 13:00 to 17:00 on the same day.
            ShiftInfo second = first;
            second.dt_kaishi_datetime = new DateTime(2026, 12, 1, 13, 0, 0);
            second.dt_syuryo_datetime = new DateTime(2026, 12, 1, 17, 0, 0);
            second.shift_id = shift.AddShift(second);

            // GetLowerShift finds the shift just before second's start, which is first.
            ShiftInfo[] lower = shift.GetLowerShift(second.target_type, 0, second.dt_kaishi_datetime);
            Assert.Equal(first.shift_id, lower[0].shift_id);
            using (FormTimeEdit f = new FormTimeEdit() { ShiftInfo = second })
            {
                // The lower limit is first's end, 12:00, and the upper is 31 December. A start of
                // 12:00 equal to that limit is refused with DialogResult.None, while 12:30 is
                // accepted.
                f.SetLimit(first.dt_syuryo_datetime, first.kinmu_kbn, new DateTime(2026, 12, 31), DakokuCom.KINMU_KBN.KINMU_KBN_UNKOWN);
                f.Show();
                Find<DateTimePicker>(f, "dtpStart").Value = new DateTime(2026, 12, 1, 12, 0, 0);
                Click(f, "btnOK");
                Assert.Equal(DialogResult.None, f.DialogResult);
                Find<DateTimePicker>(f, "dtpStart").Value = new DateTime(2026, 12, 1, 12, 30, 0);
                Click(f, "btnOK");
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            ShiftInfo[] day = shift.GetShift(second.target_type, 0, new DateTime(2026, 12, 1), new DateTime(2026, 12, 1));
            // The day's shifts come back by start time, so day[1] is the edited one, its start
            // stored as yyyyMMddHHmm text: 202612011230.
            Assert.Equal("202612011230", day[1].kaishi_datetime);
            using (FormTimeEdit f = new FormTimeEdit() { ShiftInfo = day[1] })
            {
                f.Show();
                // Deleting sets the form's shift_id to 0, and only first remains on that day.
                Click(f, "btnDel");
                Assert.Equal(0, f.ShiftInfo.shift_id);
            }
            Assert.Single(shift.GetShift(second.target_type, 0, new DateTime(2026, 12, 1), new DateTime(2026, 12, 1)));
        }

        [Fact]
        public void APunchTimeChangedInTheEditGridIsSavedAndKeptBetweenItsNeighbours()
        {
            int id = AddUser("山田", "0102030405060708");
            DateTime day = DateTime.Today.AddDays(-1);
            // Punches at 9:00 and 18:00 yesterday make one grid row with a start and an end.
            new CDakokuInfo().SetDakoku(id, day.AddHours(9));
            new CDakokuInfo().SetDakoku(id, day.AddHours(18));
            using (FormDakokuEdit f = new FormDakokuEdit((int)DakokuCom.ScreenType.打刻修正管理画面) { userId = id })
            {
                f.Show();
                DataGridView list = Find<DataGridView>(f, "dgvDakokuList");
                list.CurrentCell = list.Rows[0].Cells["STRAT_TIME"];
                Assert.True(list.BeginEdit(true));
                DateTimePicker picker = (DateTimePicker)list.EditingControl;
                Assert.Equal(day.AddHours(9), picker.Value);
                // The editor may not reach the next punch, so its maximum is 18:00 minus one
                // second, 17:59:59.
                Assert.Equal(day.AddHours(18).AddSeconds(-1), picker.MaxDate);
                picker.Value = day.AddHours(8).AddMinutes(30);
                list.EndEdit();
                // Pending window messages are processed before the cell value is read.
                Application.DoEvents();
                Assert.Equal(day.AddHours(8).AddMinutes(30), list.Rows[0].Cells["STRAT_TIME"].Value);
                Click(f, "btnSave", DialogResult.OK, 2);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            DataSet ds = new DataSet();
            new CDakokuInfo().GetDakokuList(id, ref ds);
            // The edited start, 8:30, is saved as 083000.
            Assert.Equal("083000", ds.Tables[0].Rows[0]["DAKOKU_TIME"]);
        }
    }
}
