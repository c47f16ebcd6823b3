using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Dakoku.Forms;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class OutputTests : TestDb
    {
        /// <summary>
        /// Outputs November 2026 into a new folder through the output screen and returns the
        /// folder of the run.
        /// </summary>
        private static string Output(bool excel2007)
        {
            string dir = Path.Combine(Path.GetTempPath(), "dakoku-output-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (FormOutPut output = new FormOutPut())
            {
                output.Show();
                Find<DateTimePicker>(output, "dtpOutYM").Value = new DateTime(2026, 11, 1);
                Find<TextBox>(output, "txtOutDir").Text = dir;
                Find<CheckBox>(output, "chkExcel2007").Checked = excel2007;
                // the confirmation, then "出力しました。" at the end of the output's thread
                Click(output, "btnOk", DialogResult.OK, 2);
                Assert.Equal(DialogResult.OK, output.DialogResult);
            }
            return Directory.GetDirectories(dir).Single();
        }

        [Fact]
        public void TheMonthlyOutputWritesAFilePerUserOverEachUsersClosingPeriod()
        {
            int group = 0;
            new CSoshikiInfo().AddGroup("営業", ref group);
            int a = AddUser("山田", "0102030405060708");
            int b = AddUser("佐藤", "1111111111111111", group);
            new CProfile().UpdProfile(DakokuCom.PROFILE_KBN.PROFILE_KBN_SHIME, DakokuCom.PROFILE_TYPE.PROFILE_TYPE_PERSONAL, a, new[] { "True", "15" });
            CDakokuInfo dakoku = new CDakokuInfo();
            foreach (int user in new[] { a, b })
            {
                dakoku.SetDakoku(user, new DateTime(2026, 10, 20, 9, 0, 0));
                dakoku.SetDakoku(user, new DateTime(2026, 10, 20, 18, 0, 0));
                dakoku.SetDakoku(user, new DateTime(2026, 11, 10, 8, 30, 0));
                dakoku.SetDakoku(user, new DateTime(2026, 11, 10, 17, 30, 0));
            }

            string run = Output(false);
            string first = File.ReadAllText(Path.Combine(run, "1_山田.xls"));
            string second = File.ReadAllText(Path.Combine(run, "営業", "2_佐藤.xls"));
            // 山田 closes on the 15th: 10/16 to 11/15; 佐藤 at the month's end: 11/1 to 11/30
            Assert.Contains("x:num>" + (int)new DateTime(2026, 10, 16).ToOADate() + "</td>", first);
            Assert.Contains("x:num>" + (int)new DateTime(2026, 11, 1).ToOADate() + "</td>", second);
            Assert.DoesNotContain("x:num>" + (int)new DateTime(2026, 10, 20).ToOADate() + "</td>", second);
            Assert.Contains("x:num>0.375</td><td class=xl28 x:num>0.75</td>", first);
            Assert.Contains("x:num>0.354166666666667</td><td class=xl28 x:num>0.729166666666667</td>", second);
            Assert.Contains("佐藤", second);
            Assert.DoesNotContain("@@name@@", second);
        }

        [Fact]
        public void TenExcel2007OutputsInARowEachKeepTheMimeHeaderAndCountEachDaysBreakOnce()
        {
            int a = AddUser("山田", "0102030405060708");
            new CDakokuInfo().SetDakoku(a, new DateTime(2026, 11, 10, 9, 0, 0));
            new CDakokuInfo().SetDakoku(a, new DateTime(2026, 11, 10, 18, 0, 0));
            for (int i = 0; i < 10; i++)
            {
                // the MIME header first, then a body in the charset that the header names
                byte[] bytes = File.ReadAllBytes(Path.Combine(Output(true), "1_山田.mht"));
                string ascii = Encoding.ASCII.GetString(bytes);
                Assert.StartsWith("MIME-Version: 1.0\r\n", ascii);
                string charset = Regex.Match(ascii, "charset=\"([^\"]+)\"\r\n\r\n<html").Groups[1].Value;
                string file = Encoding.GetEncoding(charset).GetString(bytes);
                Assert.Contains(">山田<", file);
                // the break total sums the break cells of the day rows (their date in column A)
                // only, not those of their detail rows
                Assert.Contains("x:fmla=3D'=3DSUMIF(INDIRECT(\"R8C1:", file);
            }
        }
    }
}
