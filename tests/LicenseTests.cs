/*
 * Tests CLicenseInfo against the test database: the trial that starts at first use, registering by
 * key, the end of the trial, and a warning shown once a day. Dates in T_LICENSE are moved back
 * with direct SQL to make a period run out.
 */
using System.Collections;
using jp.dip.pellara.Dakoku.Com;
using jp.dip.pellara.Dakoku.Data;
using jp.dip.pellara.Data;
using Xunit;

namespace jp.dip.pellara.Dakoku.Tests
{
    public class LicenseTests : TestDb
    {
        [Fact]
        public void PaidFeaturesAreOnTrialFromTheFirstStartRegisteredByKeyAndRefusedAfterTheTrial()
        {
            CLicenseInfo license = new CLicenseInfo();
            // ChkLicense gives 2 during the trial, 1 once registered and 0 after the trial ends,
            // as the asserts below show.
            Assert.Equal(2, license.ChkLicense(DakokuCom.LICENSE_TYPE_SYUKEI));
            Assert.Equal(3, license.GetDispMsg().Count - 1);

            Assert.True(license.RegistLicense(DakokuCom.LICENSE_TYPE_SYUKEI));
            Assert.Equal(1, license.ChkLicense(DakokuCom.LICENSE_TYPE_SYUKEI));
            // A second registration of the same feature fails.
            Assert.False(license.RegistLicense(DakokuCom.LICENSE_TYPE_SYUKEI));

            // the trial of the others ends
            CDataBase.CreateInstance().update2("UPDATE T_LICENSE SET START_DATE='20000101' WHERE REGIST_DATE IS NULL", new Hashtable());
            // Only rows without REGIST_DATE were moved back, so SHIFT's trial is over while the
            // registered SYUKEI stays at 1.
            Assert.Equal(0, license.ChkLicense(DakokuCom.LICENSE_TYPE_SHIFT));
            Assert.Equal(1, license.ChkLicense(DakokuCom.LICENSE_TYPE_SYUKEI));
            Assert.False(license.RegistLicense("not a key"));
        }

        [Fact]
        public void AWarningIsShownOnceADayFromTheWarningDate()
        {
            CLicenseInfo license = new CLicenseInfo();
            System.Data.DataSet ds = new System.Data.DataSet();
            Assert.False(license.GetLicenseMsg(DakokuCom.LICENSE_DISP_WARNING, ref ds));

            // A warning date in the past makes the warning due. Showing FormLicense with the data
            // counts as today's showing, so the next call gives false.
            CDataBase.CreateInstance().update2("UPDATE T_LICENSE SET KEIKOKU_DATE='20000101'", new Hashtable());
            ds = new System.Data.DataSet();
            Assert.True(license.GetLicenseMsg(DakokuCom.LICENSE_DISP_WARNING, ref ds));
            using (Forms.FormLicense form = new Forms.FormLicense(DakokuCom.LICENSE_DISP_WARNING, DakokuCom.SCREEN_TYPE_SUB) { DataSource = ds })
            {
                form.Show();
            }
            ds = new System.Data.DataSet();
            Assert.False(license.GetLicenseMsg(DakokuCom.LICENSE_DISP_WARNING, ref ds));
        }
    }
}
