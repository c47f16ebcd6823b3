using System;
using System.IO;
using System.Reflection;
using jp.dip.pellara.Data;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Design;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jp.dip.pellara.Dakoku.Tests
{
    /// <summary>
    /// Points the program's database at a fresh copy of the master database in a folder of its
    /// own (bin/ beside data/, as the program is laid out), the way CSetting.Init does for the exe.
    /// </summary>
    public abstract class TestDb
    {
        private static string root;

        protected TestDb()
        {
            if (root == null)
            {
                root = Path.Combine(Path.GetTempPath(), "dakoku-test-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(root, "bin"));
                Directory.CreateDirectory(Path.Combine(root, "data"));
                string master = Path.Combine(Path.GetDirectoryName(typeof(TestDb).Assembly.Location), "../../data/master.mdb");
                File.Copy(master, Path.Combine(root, "data/master.mdb"));
                Assembly program = typeof(CDataBase).Assembly;
                CResourceManager2 resource = new CResourceManager2(program.GetName().Name + ".RAccess", program);
                resource.Add("StartupPath", Path.Combine(root, "bin"));
                CDataBase.CreateInstance().setResource(resource);
            }
            // a transaction that a screen under test left open ends with it
            CDataBase.CreateInstance().rollback();
            new CDbConfig().InitDataBase(true);
        }

        /// <summary>Adds a live user (authority 1) with a card, as the user registration does.</summary>
        protected static int AddUser(string name, string idm, int group = 1, int authority = 1)
        {
            UserInfo u = new UserInfo();
            u.clear();
            u.user_name = name;
            u.idm = idm;
            u.shozoku = group;
            u.authrity = authority;
            return new CUserInfo().AddUser(u);
        }
    }
}
