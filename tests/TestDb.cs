using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using jp.dip.pellara.Data;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jp.dip.pellara.Dakoku.Tests
{
    /// <summary>
    /// Starts each test on a fresh copy of the master database. The tests run from a bin folder
    /// beside a data folder, as the program is laid out (scripts/test.sh).
    /// </summary>
    public abstract class TestDb
    {
        private static bool started;

        protected TestDb()
        {
            if (!started)
            {
                // as Program does: the database beside the program's bin folder
                new CSetting().Init();
                started = true;
            }
            CDbConfig conf = new CDbConfig();
            conf.InitDataBase(true);
            // the version row as the program writes it (the runner is the entry assembly here)
            string version = typeof(CDataBase).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            conf.UpdDefaultInfo(new Dictionary<string, string> { { "Version", version } });
        }

        /// <summary>
        /// Clicks a screen's button as a user would, answering each message box it shows with
        /// the given answer; with a count, goes on answering until that many boxes were answered
        /// (a screen's worker thread shows its own).
        /// </summary>
        protected static void Click(Form form, string button, DialogResult answer = DialogResult.OK, int boxes = 0)
        {
            int answered = 0;
            using (Timer timer = new Timer() { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" || f is FormHelp).ToList())
                    {
                        box.DialogResult = answer;
                        answered++;
                    }
                };
                timer.Start();
                ((Button)form.Controls.Find(button, true)[0]).PerformClick();
                WaitFor(() => answered >= boxes);
            }
        }

        /// <summary>Lets the screens run until the condition holds (half a minute at most).</summary>
        protected static void WaitFor(Func<bool> condition)
        {
            DateTime limit = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < limit)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Puts a card on the stand-in reader ("" takes it off).</summary>
        protected static void Card(string idm)
        {
            System.IO.File.WriteAllText(Environment.GetEnvironmentVariable("FELICA_CARD_FILE"), idm);
        }

        /// <summary>
        /// Starts the program itself on this database and stops it once the condition holds (a
        /// minute at most); the tests' own connection is closed while it runs.
        /// </summary>
        protected static void RunProgramUntil(Func<bool> condition)
        {
            CDbConfig conf = new CDbConfig();
            conf.dbclose();
            // the program names its copy of the database before an upgrade by the second
            System.Threading.Thread.Sleep(1100);
            using (System.Diagnostics.Process program = System.Diagnostics.Process.Start("mono", "\"" + Application.StartupPath + "/dakoku.exe\""))
            {
                DateTime limit = DateTime.Now.AddSeconds(60);
                // the program may be replacing the database file just when it is read
                Func<bool> holds = () => { try { return condition(); } catch (Exception) { return false; } };
                while (!holds() && DateTime.Now < limit)
                {
                    conf.dbclose();
                    System.Threading.Thread.Sleep(200);
                }
                if (!program.HasExited)
                {
                    program.Kill();
                }
                program.WaitForExit();
            }
        }

        /// <summary>A screen's control by its name.</summary>
        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Adds a live user (authority 1) with a card, as the user registration does.</summary>
        protected static int AddUser(string name, string idm, int group = 1, int authority = 1)
        {
            UserInfo u = new UserInfo();
            u.clear();
            u.user_name = name;
            u.idm = idm;
            u.shozoku = group;
            u.authority = authority;
            return new CUserInfo().AddUser(u);
        }
    }
}
