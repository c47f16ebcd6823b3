/*
 * Checks that a database in an older layout, or for the earliest layout the first version's CSV
 * files, is upgraded when the program next starts. Each database test writes its layout through
 * OldDatabase, which runs CREATE and INSERT statements through the program's own data layer into a
 * temporary file and copies that file over the program's database. Upgrade then runs the program,
 * through RunProgramUntil from the base class, until the stored Version row equals the build's
 * version. Each test reads the data back through the program's info classes to see what came over:
 * users, groups, punches, closing days, licences, profiles and labels.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Data;
using jp.dip.pellara.Design;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    /// <summary>
    /// A database of each older layout, put in place of the current one, is upgraded by the next
    /// start of the program.
    /// </summary>
    public class MigrationTests : TestDb
    {
        /// <summary>
        /// The target version is read from the data layer's assembly attribute, so the tests follow
        /// whatever version the build carries rather than a fixed string.
        /// </summary>
        private static readonly string Version = typeof(CDataBase).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        /// <summary>
        /// Builds the old database through the program's own data layer, then puts it in place. A
        /// statement's "?" takes the licence key of the closing-day feature.
        /// </summary>
        private static void OldDatabase(params string[] statements)
        {
            // A fresh name on every call, so tests never build into the same temporary file.
            string path = Path.Combine(Path.GetTempPath(), "dakoku-old-" + Guid.NewGuid().ToString("N") + ".mdb");
            File.WriteAllBytes(path, new byte[0]);
            Assembly program = typeof(CDataBase).Assembly;
            // The data layer is created from the program's RAccess resources with DataBasefileName
            // pointed at the temporary file, so the old layout is written there and not into the
            // current database.
            CResourceManager2 resource = new CResourceManager2(program.GetName().Name + ".RAccess", program);
            resource.Add("DataBasefileName", path);
            IDataBase old = CDataBase.Create(resource);
            foreach (string sql in statements)
            {
                // Each statement gets its own Hashtable. Any "?" in the text, even inside a
                // literal, binds the closing-day licence type as "1@LICENSE"; the licence INSERT
                // of the layout 14 test is the one statement that needs it.
                Hashtable values = new Hashtable();
                if (sql.Contains("?"))
                {
                    values.Add("1@LICENSE", DakokuCom.LICENSE_TYPE_SHIMEBI);
                }
                // A negative result from update2 fails the test and names the statement. Zero
                // passes, so a CREATE that touches no rows is accepted.
                Assert.True(old.update2(sql, values) >= 0, sql);
            }
            // Both the old connection and the configuration connection are closed first, so
            // neither holds the file while it is copied over the current database, which the
            // overwrite flag replaces.
            old.disconnect();
            new CDbConfig().dbclose();
            File.Copy(path, DakokuCom.DAKOKU_DATABASE_FILE, true);
        }

        /// <summary>
        /// Waits until the last Version row holds the build's version, then reads it again into a
        /// new DataSet and requires the first row to hold it too. The test therefore fails if an
        /// older Version row remains beside the new one.
        /// </summary>
        private static void Upgrade()
        {
            DataSet ds = new DataSet();
            // && short-circuits, so the rows are read only after GetDefaultInfo has returned true.
            RunProgramUntil(() => new CDbConfig().GetDefaultInfo("Version", ref ds) && ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["COLUMN_VALUE"].ToString() == Version);
            ds = new DataSet();
            Assert.True(new CDbConfig().GetDefaultInfo("Version", ref ds));
            Assert.Equal(Version, ds.Tables[0].Rows[0]["COLUMN_VALUE"]);
        }

        /// <summary>
        /// Returns the count that GetDakokuList gives for the card's user, looked up as an ordinary
        /// user. For example, two punches give 2.
        /// </summary>
        private static int Punches(string idm)
        {
            DataSet ds = new DataSet();
            return new CDakokuInfo().GetDakokuList(new CUserInfo().GetUserId(idm, DakokuCom.AUTHORITY_TYPE_USER), ref ds);
        }

        /// <summary>
        /// Both CREATE statements are left open; each test appends the further columns of its
        /// layout and the closing parenthesis, so layout 12 passes Master11 + ", group_no INT)".
        /// </summary>
        private const string Master11 = "CREATE TABLE FeLiCaマスタ (FeLiCaID TEXT, 名前 TEXT, 権限 INT";
        private const string Punch11 = "CREATE TABLE 出退勤テーブル (FeLiCaID TEXT, 日付 TEXT, 時間 TEXT, 出退区分 INT";

        [Fact]
        public void Layout11UsersAndPunchesComeOverAndPunchesOfAnUnknownCardGetADeletedUser()
        {
            // The third punch belongs to a card that has no row in the master table.
            OldDatabase(Master11 + ")", Punch11 + ")",
                "INSERT INTO FeLiCaマスタ VALUES ('AAAA000000000001', '管理', 9), ('BBBB000000000002', '山田', 1)",
                "INSERT INTO 出退勤テーブル VALUES ('BBBB000000000002', '20261201', '090000', 1), ('BBBB000000000002', '20261201', '180000', 2), ('CCCC000000000003', '20261201', '090000', 1)");
            Upgrade();
            CUserInfo users = new CUserInfo();
            Assert.True(users.GetUserId("AAAA000000000001", DakokuCom.AUTHORITY_TYPE_KANRI) > 0);
            Assert.Equal(2, Punches("BBBB000000000002"));
            // The unknown card gets no active user id (-1), yet ChkUserFromFelicaID still finds
            // it. The card therefore comes over as a deleted user who owns its punch.
            Assert.Equal(-1, users.GetUserId("CCCC000000000003", DakokuCom.AUTHORITY_TYPE_USER));
            Assert.True(users.ChkUserFromFelicaID("CCCC000000000003", DakokuCom.AUTHORITY_TYPE_USER));
        }

        [Fact]
        public void Layout12GroupsDefaultsAndTheCompanysGreetingComeOver()
        {
            // Layout 12 adds a group column, the データ送信 column, the settings table and a groups
            // table that carries a group greeting.
            OldDatabase(Master11 + ", group_no INT)", Punch11 + ", データ送信 INT)",
                "CREATE TABLE 初期設定 (column_name TEXT, column_value TEXT)",
                "CREATE TABLE T_GROUP (group_no INT, group_name TEXT, msg_in_1st TEXT)",
                "INSERT INTO 初期設定 VALUES ('msg_all_in_1st', 'おはよう'), ('dakoku_sort', 'True'), ('hatarako_send_all', '1')",
                "INSERT INTO T_GROUP VALUES (5, '営業', 'やあ')",
                "INSERT INTO FeLiCaマスタ VALUES ('AAAA000000000001', '管理', 9, NULL), ('BBBB000000000002', '山田', 1, 5)",
                "INSERT INTO 出退勤テーブル VALUES ('BBBB000000000002', '20261201', '090000', 1, 0)");
            Upgrade();
            UserInfo u = new UserInfo();
            Assert.True(new CUserInfo().GetUserFromFelicaID("BBBB000000000002", DakokuCom.AUTHORITY_TYPE_USER, ref u));
            Assert.Equal("営業", new CSoshikiInfo().GetGroupName(u.shozoku));
            // The 'dakoku_sort' setting of 'True' comes over as the sort switch.
            Assert.True(new CDbConfig().chkSort());
            SoundInfo s = new SoundInfo();
            new CSoundInfo().GetAllMySoundInfo(ref u, ref s);
            Assert.Equal("やあ", s.strMsg_in_1st);
            Assert.Equal(1, Punches("BBBB000000000002"));
        }

        [Fact]
        public void Layout14ClosingDaysAndLicencesComeOverAndDeletedPunchesStayBehind()
        {
            // The closing day is set at three levels: 25 for the company, 20 for the group and 15
            // for the user. The check expects the user's own value, 15, through the closing
            // profile.
            OldDatabase(Master11 + ", group_no INT, shime_day INT)", Punch11 + ", データ送信 INT, del_fg INT)",
                "CREATE TABLE 初期設定 (column_name TEXT, column_value TEXT)",
                "CREATE TABLE T_GROUP (group_no INT, group_name TEXT, shime_day INT)",
                "CREATE TABLE ライセンス (ライセンス登録日 TEXT, 開始日付 TEXT, ライセンス期限 INT, 警告日数 INT, ライセンス種別 TEXT)",
                "INSERT INTO 初期設定 VALUES ('shime_day', '25')",
                "INSERT INTO T_GROUP VALUES (5, '営業', 20)",
                "INSERT INTO FeLiCaマスタ VALUES ('AAAA000000000001', '管理', 9, NULL, NULL), ('BBBB000000000002', '山田', 1, 5, 15)",
                "INSERT INTO 出退勤テーブル VALUES ('BBBB000000000002', '20261201', '090000', 1, 0, 0), ('BBBB000000000002', '20261201', '120000', 2, 0, 1)",
                "INSERT INTO ライセンス VALUES ('20250101', '20241201', 30, 7, ?)");
            Upgrade();
            int id = new CUserInfo().GetUserId("BBBB000000000002", DakokuCom.AUTHORITY_TYPE_USER);
            CProfile profile = new CProfile();
            Assert.Equal("15", profile.GetStringByInfo(profile.GetProfileUser(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, id), "shime_day"));
            // The second punch has del_fg 1, so only one of the two is listed after the upgrade.
            Assert.Equal(1, Punches("BBBB000000000002"));
            // The licence row was inserted with the closing-day type through the "?" binding, and
            // ChkLicense returns 1 for that type.
            Assert.Equal(1, new CLicenseInfo().ChkLicense(DakokuCom.LICENSE_TYPE_SHIMEBI));
        }

        [Fact]
        public void Layout16ProfilesAndTheBreakLabelComeOver()
        {
            // Layout 16 keeps its settings in T_PROFILE. The rows give a company break label, a
            // user leaving message keyed by card, a group closing day and an automatic break time.
            OldDatabase(Master11 + ", group_no INT)", Punch11 + ", データ送信 INT, del_fg INT)",
                "CREATE TABLE 初期設定 (column_name TEXT, column_value TEXT)",
                "CREATE TABLE T_GROUP (group_no INT, group_name TEXT)",
                "CREATE TABLE ライセンス (ライセンス登録日 TEXT, 開始日付 TEXT, ライセンス期限 INT, 警告日数 INT, ライセンス種別 TEXT)",
                "CREATE TABLE T_PROFILE (target_kbn TINYINT, target_type TINYINT, target_id TEXT, param1 TEXT, param2 TEXT)",
                "INSERT INTO T_GROUP VALUES (5, '営業')",
                "INSERT INTO FeLiCaマスタ VALUES ('AAAA000000000001', '管理', 9, NULL), ('BBBB000000000002', '山田', 1, 5)",
                "INSERT INTO T_PROFILE VALUES (0, 0, '0', 'msg_kyukei', 'お昼'), (0, 2, 'BBBB000000000002', 'msg_out', 'またね'), (1, 1, '5', 'shime_day', '10'),"
                    + " (3, 0, '0', 'kyukei_auto', 'True'), (3, 0, '0', 'kyukei_time1', '4730:0000-2530:0000-0')");
            Upgrade();
            UserInfo u = new UserInfo();
            new CUserInfo().GetUserFromFelicaID("BBBB000000000002", DakokuCom.AUTHORITY_TYPE_USER, ref u);
            SoundInfo s = new SoundInfo();
            new CSoundInfo().GetAllMySoundInfo(ref u, ref s);
            Assert.Equal("またね", s.strMsg_out);
            CProfile profile = new CProfile();
            // The user's closing day of 10 comes from the group 5 row, since the user has no
            // closing day of their own.
            Assert.Equal("10", profile.GetStringByInfo(profile.GetProfileUser(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, u.user_id), "shime_day"));
            // The company's break label becomes the name with meisyo_id 3 among the punch-kind
            // names.
            Assert.Equal("お昼", Array.Find(new CDbConfig().GetMeisyo(DakokuCom.MEISYO_KBN.MEISYO_KBN_SYUTAI), m => m.meisyo_id == 3).meisyo);
            // a break from 23:30 to 1:30 the next day
            DataSet ds = new DataSet();
            Assert.Equal(1, new CSchedule().GetKinmuDetailList(DakokuCom.PROFILE_TYPE.PROFILE_TYPE_DEFAULT, 0, 0, ref ds));
            // The end after midnight is kept as hours past 24, so the break ends at 2530.
            Assert.Equal("2330-2530", ds.Tables[0].Rows[0]["KAISHI_TIME"] + "-" + ds.Tables[0].Rows[0]["SYURYO_TIME"]);
        }

        [Fact]
        public void Layout10FilesOfTheFirstVersionComeOver()
        {
            // Layout 10 is plain files under the program's folder: an admin list, a user list, and
            // a folder for each user that holds a name file and a punch file.
            string app = DakokuCom.DAKOKU_APP_PATH;
            Directory.CreateDirectory(app + "/conf");
            Directory.CreateDirectory(app + "/user/BBBB000000000002");
            File.WriteAllText(app + "/conf/admin.csv", "管理,AAAA000000000001\r\n");
            File.WriteAllText(app + "/user/userlist.csv", "BBBB000000000002\r\n");
            File.WriteAllText(app + "/user/BBBB000000000002/info.csv", "山田\r\n");
            // The first day has an arrival and a leaving and the second day only an arrival, so
            // three punches are expected after the import.
            File.WriteAllText(app + "/user/BBBB000000000002/dakoku.csv", "2026/12/01,09:00,18:00\r\n2026/12/02,08:30\r\n");
            // Empty files named as the program and the template are written next to the CSV data.
            File.WriteAllText(app + "/dakoku.exe", "");
            File.WriteAllText(app + "/template.xls", "");
            // The Version row is removed, so the started program finds a database without a
            // version.
            new CDbConfig().DelDefaultInfo("Version");
            try
            {
                // The finally deletes the program file even when Upgrade fails, so it does not
                // stay in the folder for later tests.
                Upgrade();
            }
            finally
            {
                File.Delete(app + "/dakoku.exe");
            }
            Assert.True(new CUserInfo().GetUserId("AAAA000000000001", DakokuCom.AUTHORITY_TYPE_KANRI) > 0);
            Assert.Equal(3, Punches("BBBB000000000002"));
            // The conf folder no longer exists once its data has been imported.
            Assert.False(Directory.Exists(app + "/conf"));
        }
    }
}
