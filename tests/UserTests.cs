/*
 * Checks the user and group data classes against the fresh database copy that the TestDb
 * constructor makes before each test. Users are added through AddUser and then read back through
 * CUserInfo and CSoshikiInfo lookups. Deletion and restoring of users and groups are checked along
 * the way.
 */
using System.Data;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class UserTests : TestDb
    {
        [Fact]
        public void AUserIsFoundByCardAndAuthorityUntilDeletedWhileTheCardStaysTaken()
        {
            CUserInfo users = new CUserInfo();
            int id = AddUser("山田", "0102030405060708");
            // The same card is also given to an administrator, so the lookups below show that a
            // card is matched together with an authority, each authority finding its own row.
            int admin = AddUser("管理", "0102030405060708", 1, DakokuCom.AUTHORITY_TYPE_KANRI);

            UserInfo u = new UserInfo();
            Assert.True(users.GetUserFromFelicaID("0102030405060708", DakokuCom.AUTHORITY_TYPE_USER, ref u));
            Assert.Equal(id, u.user_id);
            Assert.Equal("山田", u.user_name);
            Assert.Equal(admin, users.GetUserId("0102030405060708", DakokuCom.AUTHORITY_TYPE_KANRI));
            // An unknown card yields -1 rather than throwing.
            Assert.Equal(-1, users.GetUserId("FFFFFFFFFFFFFFFF", DakokuCom.AUTHORITY_TYPE_USER));

            Assert.True(users.DelUser(id, true));
            Assert.Equal(-1, users.GetUserId("0102030405060708", DakokuCom.AUTHORITY_TYPE_USER));
            // After deletion the user no longer resolves, yet the card is still reported as taken;
            // ReturnUser then brings the same id back.
            Assert.True(users.ChkUserFromFelicaID("0102030405060708", DakokuCom.AUTHORITY_TYPE_USER));
            Assert.True(users.ReturnUser(id));
            Assert.Equal(id, users.GetUserId("0102030405060708", DakokuCom.AUTHORITY_TYPE_USER));
        }

        [Fact]
        public void TheFirstAdministratorIsTheOneInDisplayOrderOne()
        {
            CUserInfo users = new CUserInfo();
            // Zero holds only because each test starts on a fresh database copy.
            Assert.Equal(0, users.GetUserCount(DakokuCom.AUTHORITY_TYPE_KANRI));
            int admin = AddUser("管理", "0102030405060708", 1, DakokuCom.AUTHORITY_TYPE_KANRI);
            // A plain user is added so the count shows that only administrators are counted.
            AddUser("山田", "1111111111111111");
            Assert.Equal(1, users.GetUserCount(DakokuCom.AUTHORITY_TYPE_KANRI));
            Assert.Equal(admin, users.GetAdminUserId());
            Assert.Equal("0102030405060708", users.ChkAdmin(DakokuCom.AUTHORITY_TYPE_KANRI, admin));
        }

        [Fact]
        public void DeletingAGroupMovesItsUsersToTheDefaultGroupWhichStays()
        {
            CSoshikiInfo groups = new CSoshikiInfo();
            int no = 0;
            // AddGroup hands the new group's number back through no.
            Assert.True(groups.AddGroup("営業", ref no));
            int id = AddUser("山田", "0102030405060708", no);
            SoshikiInfo found = new SoshikiInfo();
            Assert.True(groups.GetGroup("営業", ref found));
            Assert.True(groups.UpdGroupName("営業部", no));
            Assert.Equal("営業部", groups.GetGroupName(no));

            Assert.True(groups.DelGroup(no));
            UserInfo u = new UserInfo();
            new CUserInfo().GetUserFromUserID(id, ref u);
            Assert.Equal(CSoshikiInfo.DEFAULT_GROUP_ID, u.shozoku);
            // Deleting the default group is attempted without checking the result; the assertion
            // shows the group and its name remain.
            groups.DelGroup(CSoshikiInfo.DEFAULT_GROUP_ID);
            Assert.Equal("未所属", groups.GetGroupName(CSoshikiInfo.DEFAULT_GROUP_ID));
        }
    }
}
