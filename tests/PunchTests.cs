/*
 * Tests how CDakokuInfo records punches: the alternation of arrival and leaving, manual punches
 * carrying an update flag, deletion, the check of the machine's date, and the board of today's
 * states. Each test starts from a user added through the base class's AddUser.
 */
using System;
using System.Data;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class PunchTests : TestDb
    {
        [Fact]
        public void PunchesAlternateInAndOutAndASecondPunchInTheSameSecondIsRefused()
        {
            int id = AddUser("山田", "0102030405060708");
            CDakokuInfo dakoku = new CDakokuInfo();
            DateTime t = new DateTime(2026, 12, 1, 9, 0, 0);

            // The first punch is an arrival. A repeat at the same second returns 0 and is not
            // stored. Eight hours later comes a leaving, and the next day's punch, which follows
            // that leaving, is an arrival again.
            Assert.Equal(DakokuCom.KINTAI_SHUKIN, dakoku.SetDakoku(id, t));
            Assert.Equal(0, dakoku.SetDakoku(id, t));
            Assert.Equal(DakokuCom.KINTAI_TAIKIN, dakoku.SetDakoku(id, t.AddHours(8)));
            Assert.Equal(DakokuCom.KINTAI_SHUKIN, dakoku.SetDakoku(id, t.AddDays(1)));
        }

        [Fact]
        public void AManualPunchIsMarkedEditedUntilSavedAndADeletedPunchLeavesTheList()
        {
            int id = AddUser("山田", "0102030405060708");
            CDakokuInfo dakoku = new CDakokuInfo();
            DateTime t = new DateTime(2026, 12, 1, 9, 0, 0);
            Assert.True(dakoku.SetDakokuWithUpdFg(id, DakokuCom.KINTAI_SHUKIN, t));
            // A second flagged punch at the same instant is refused, even though its kind differs.
            Assert.False(dakoku.SetDakokuWithUpdFg(id, DakokuCom.KINTAI_TAIKIN, t));
            Assert.True(dakoku.SetDakoku(id, DakokuCom.KINTAI_TAIKIN, t.AddHours(1)));

            DataSet ds = new DataSet();
            Assert.Equal(2, dakoku.GetDakokuList(id, ref ds));
            DataRow first = ds.Tables[0].Rows[0];
            Assert.Equal(1, (int)first["DIV_WORK"]);
            // Only the punch stored through SetDakokuWithUpdFg carries UPD_FG; the one stored
            // through SetDakoku does not.
            Assert.True((bool)first["UPD_FG"]);
            Assert.False((bool)ds.Tables[0].Rows[1]["UPD_FG"]);

            // After the flags are cleared and the leaving is deleted, one unflagged row remains.
            dakoku.ClearDakokuUpdFg(id);
            dakoku.DelDakokuTime(id, DakokuCom.KINTAI_TAIKIN, t.AddHours(1));
            ds = new DataSet();
            Assert.Equal(1, dakoku.GetDakokuList(id, ref ds));
            Assert.False((bool)ds.Tables[0].Rows[0]["UPD_FG"]);
            // a deleted punch no longer decides the next kind
            Assert.Equal(DakokuCom.KINTAI_TAIKIN, dakoku.SetDakoku(id, t.AddHours(2)));
        }

        [Fact]
        public void APunchDatedAfterTodayMakesTheMachineDateInvalid()
        {
            int id = AddUser("山田", "0102030405060708");
            CDakokuInfo dakoku = new CDakokuInfo();
            Assert.True(dakoku.ChkRegistDate());
            // A punch two days ahead of the clock is enough for ChkRegistDate to return false.
            dakoku.SetDakoku(id, DateTime.Now.AddDays(2));
            Assert.False(dakoku.ChkRegistDate());
        }

        [Fact]
        public void TheBoardShowsEachUsersStateAndTimesOfToday()
        {
            int id = AddUser("山田", "0102030405060708");
            AddUser("佐藤", "1111111111111111");
            CDakokuInfo dakoku = new CDakokuInfo();
            DateTime now = DateTime.Today.AddHours(9);
            dakoku.SetDakoku(id, now);
            // The board is rebuilt before it is read, so it includes the arrival just stored.
            new CDbConfig().CreateKintaiList();

            DataSet ds = new DataSet();
            // Both users are counted, including the one who has not punched.
            Assert.Equal(2, new CViewInfo().GetKintaiList(ref ds));
            DataRow row = ds.Tables[0].Select("USER_ID = " + id)[0];
            Assert.Equal(1, (int)row["DIV_WORK"]);
            Assert.Equal("出勤", row["MEISYO"]);
            Assert.Equal("09:00:00", row["DISP_SYUKIN"]);

            // SetKintaiList is passed the kind that the leaving punch returned, so the board moves
            // to the leaving state.
            Assert.True(dakoku.SetKintaiList(id, dakoku.SetDakoku(id, now.AddHours(8)), now.AddHours(8), false));
            ds = new DataSet();
            new CViewInfo().GetKintaiList(ref ds);
            row = ds.Tables[0].Select("USER_ID = " + id)[0];
            Assert.Equal("退勤", row["MEISYO"]);
            Assert.Equal("17:00:00", row["DISP_TAIKIN"]);
        }
    }
}
