/*
 * Checks two requests that the next start of the program carries out: restoring a backup named by
 * RESTORE_PATH, and resetting the database when RESET_FLAG is set. Each test stores the request
 * through AddDefaultInfo and then polls through RunProgramUntil.
 */
using System;
using System.Collections.Generic;
using System.IO;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class RestoreTests : TestDb
    {
        [Fact]
        public void ABackupRestoredAtTheNextStartBringsBackItsUsersAndPunches()
        {
            int a = AddUser("山田", "0102030405060708");
            new CDakokuInfo().SetDakoku(a, DateTime.Now.AddHours(-1));
            string dir = Path.Combine(Path.GetTempPath(), "dakoku-backup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            CDbConfig conf = new CDbConfig();
            // The backup is taken after one arrival, so the restored database holds that punch.
            Assert.True(conf.StartBackUp(dir));
            string backup = Directory.GetFiles(dir, "backup*.mdb")[0];

            // This user is added after the backup, so the restore must remove them.
            AddUser("佐藤", "1111111111111111");
            conf.AddDefaultInfo(new Dictionary<string, string> { { DakokuCom.RESTORE_PATH, backup } });

            // the next start of the program carries it out
            CUserInfo users = new CUserInfo();
            // The wait ends only when the request is cleared and the user set matches the backup.
            RunProgramUntil(() => conf.chkReStore() == "" && users.GetUserId("1111111111111111", DakokuCom.AUTHORITY_TYPE_USER) == -1
                && users.GetUserId("0102030405060708", DakokuCom.AUTHORITY_TYPE_USER) == a);

            Assert.Equal(a, users.GetUserId("0102030405060708", DakokuCom.AUTHORITY_TYPE_USER));
            Assert.Equal(-1, users.GetUserId("1111111111111111", DakokuCom.AUTHORITY_TYPE_USER));
            // The restored arrival is the latest punch, so the next punch is a leaving.
            Assert.Equal(DakokuCom.KINTAI_TAIKIN, new CDakokuInfo().SetDakoku(a, DateTime.Now));
            Assert.Equal("", conf.chkReStore());
        }

        [Fact]
        public void AResetAskedForGivesAnEmptyDatabaseAtTheNextStart()
        {
            AddUser("山田", "0102030405060708");
            CDbConfig conf = new CDbConfig();
            Assert.Equal(0, conf.chkInit());
            conf.AddDefaultInfo(new Dictionary<string, string> { { DakokuCom.RESET_FLAG, "True" } });

            // chkInit turns positive as soon as the flag is stored, and returns to 0 once the
            // start has emptied the database.
            Assert.True(conf.chkInit() > 0);

            // the next start of the program carries it out
            RunProgramUntil(() => conf.chkInit() == 0);

            Assert.Equal(-1, new CUserInfo().GetUserId("0102030405060708", DakokuCom.AUTHORITY_TYPE_USER));
            Assert.Equal(0, conf.chkInit());
        }
    }
}
